/*
 * Looks up Revit's built-in DirectContext3D external service in the external service registry and
 * wraps it in a MultiServerServiceAdapter, so callers use it only through the IMultiServerService
 * abstraction.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    [ExcludeFromCodeCoverage]
    public class DirectContext3DServiceFactory : IDirectContext3DServiceFactory
    {
        public IMultiServerService Create()
        {
            var service = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.
                GetService(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DirectContext3DService)
                as Autodesk.Revit.DB.ExternalService.MultiServerService;
            // The `as` cast above leaves `service` null when the registered service is not a
            // MultiServerService, and that null is handed to the adapter unchanged.
            return new Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService.Impl.MultiServerServiceAdapter(service);
        }
    }
}
