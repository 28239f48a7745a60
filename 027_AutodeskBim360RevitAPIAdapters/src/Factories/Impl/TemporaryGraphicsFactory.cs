/*
 * Gives access to Revit temporary graphics: it builds in-canvas control data from an image path
 * and point, fetches the built-in temporary graphics handler service from Revit's external service
 * registry, and returns per-document managers. Managers come from one static adapter shared by
 * every instance of this class.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Autodesk.Extensions;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl
{
    [ExcludeFromCodeCoverage]
    public class TemporaryGraphicsFactory : ITemporaryGraphicsFactory
    {
        /// <summary>
        /// Static, so every TemporaryGraphicsFactory, including each one AdapterFactory creates,
        /// uses this same manager adapter.
        /// </summary>
        private static readonly TemporaryGraphicsManagerStaticAdapter _temporaryGraphicsManager = new();

        public IInCanvasControlData CreateInCanvasControlData(string imagePath, IXYZ xyz)
        {
            Check.IsNotNull(imagePath, nameof(imagePath));
            Check.IsNotNull(xyz, nameof(xyz));

            // The point is unwrapped to a Revit XYZ; the image path is passed on unchanged after
            // the null check.
            var inCanvasControlData = new Autodesk.Revit.DB.InCanvasControlData(imagePath, ((IRevitAdapter)xyz).ToRevit<Autodesk.Revit.DB.XYZ>());
            return new InCanvasControlDataAdapter(inCanvasControlData);
        }

        public IMultiServerService CreateHandlerService()
        {
            // The registry result is cast with as, so either a missing service or one that is not
            // a MultiServerService reaches the throw, whose message carries the service id.
            var service = (Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.TemporaryGraphicsHandlerService) as Autodesk.Revit.DB.ExternalService.MultiServerService)
                ?? throw new InvalidOperationException($"Unable to created built in external service for temporary graphics handling. Service ID: {Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.TemporaryGraphicsHandlerService.Guid}");
            return new MultiServerServiceAdapter(service);
        }

        public ITemporaryGraphicsManager GetManager(IDocument document)
        {
            // The document is handed to the shared static adapter unchanged.
            return _temporaryGraphicsManager.GetTemporaryGraphicsManager(document);
        }

    }
}
