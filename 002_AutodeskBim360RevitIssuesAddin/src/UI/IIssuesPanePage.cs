namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

/// <summary>
/// The page shown in the issues pane.
/// </summary>
public interface IIssuesPanePage : IPanePage
{
}
