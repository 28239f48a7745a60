namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

/// <summary>
/// The page shown in the overview pane.
/// </summary>
public interface IOverviewPanePage : IPanePage
{
}
