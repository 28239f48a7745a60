using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using RevitAPI = Autodesk.Revit.DB;
using RevitUIAPI = Autodesk.Revit.UI;
using static Autodesk.Bim360.Revit.Issues.Addin.IssueCreation.KnownRvtParametersNames;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IReferencePicker
{
    IPicked3DReference Pick3DElementForCreateIssue(IUIDocument uiDocument);
   
}
