/*
 * Contract for creating the multi-server external service used for DirectContext3D drawing.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    public interface IDirectContext3DServiceFactory
    {
        #region Public Methods
        IMultiServerService Create();
        #endregion
    }
}
