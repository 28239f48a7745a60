/*
 * Picks a 3D element in the UI document and returns it as a picked reference for issue creation.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using RevitAPI = Autodesk.Revit.DB;
using RevitUIAPI = Autodesk.Revit.UI;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IReferencePicker
{
    IPicked3DReference Pick3DElementForCreateIssue(IUIDocument uiDocument);
   
}
