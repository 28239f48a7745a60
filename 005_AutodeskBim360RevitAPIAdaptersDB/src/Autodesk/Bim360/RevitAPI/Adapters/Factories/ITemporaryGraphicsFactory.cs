/*
 * Creates in-canvas control data, a temporary-graphics manager for a document, and a multi-server
 * service for handlers.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    public interface ITemporaryGraphicsFactory
    {
        IInCanvasControlData CreateInCanvasControlData(string imagePath, IXYZ xyz);
        ITemporaryGraphicsManager CreateManager(IDocument document);
        IMultiServerService CreateHandlerService();
    }
}
