/*
 * Builds adapters for Revit temporary in-canvas graphics: control data from an image path and a
 * point, the per-document temporary graphics manager, and the built-in temporary graphics handler
 * service.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    [ExcludeFromCodeCoverage]
    public class TemporaryGraphicsFactory : ITemporaryGraphicsFactory
    {
        public IInCanvasControlData CreateInCanvasControlData(string imagePath, IXYZ xyz)
        {
            // The point must wrap a Revit XYZ. The image path is passed to Revit as given.
            return new InCanvasControlDataAdapter(new Autodesk.Revit.DB.InCanvasControlData(imagePath, xyz.ToRevit<Autodesk.Revit.DB.XYZ>()));
        }

        public ITemporaryGraphicsManager CreateManager(IDocument document)
        {
            return new TemporaryGraphicsManagerAdapter(Autodesk.Revit.DB.TemporaryGraphicsManager.GetTemporaryGraphicsManager(document.ToRevit<Autodesk.Revit.DB.Document>()));
        }

        public IMultiServerService CreateHandlerService()
        {
            // The service is resolved from Revit's external service registry by its built-in id
            // and viewed as a MultiServerService, which can host several registered servers.
            var externalService = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(
                Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices
                    .TemporaryGraphicsHandlerService) as Autodesk.Revit.DB.ExternalService.MultiServerService;

            return new MultiServerServiceAdapter(externalService);
        }
    }
}
