namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

/// <summary>
/// The web browser of the overview pane.
/// </summary>
public interface IOverviewWebBrowser : IRiaRefreshableWebBrowser
{
}
