namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

/// <summary>
/// The web browser of the issues pane.
/// </summary>
public interface IIssuesWebBrowser : IRiaRefreshableWebBrowser
{
}
