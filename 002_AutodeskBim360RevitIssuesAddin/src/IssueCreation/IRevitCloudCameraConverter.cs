/*
 * Converts a 3D view into the cloud pushpin camera format, using the UI document and the picked
 * reference alongside the view.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using RevitAPI = Autodesk.Revit.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IRevitCloudCameraConverter
{
    AccIssuePushpinCamera GetViewAsCloudCamera(
        IUIDocument uiDocument,
        IView3D view,
        IPicked3DReference pickedReference);
}
