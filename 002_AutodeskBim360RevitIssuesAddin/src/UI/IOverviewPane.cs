namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

/// <summary>
/// The dockable pane showing the overview page.
/// </summary>
public interface IOverviewPane : IRiaDockablePane
{
}
