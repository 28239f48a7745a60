using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

/// <summary>
/// Lets the user pick only the elements an issue can be created on.
/// </summary>
public interface IIssueCreatableSelectionFilter : ISelectionFilter
{
}
