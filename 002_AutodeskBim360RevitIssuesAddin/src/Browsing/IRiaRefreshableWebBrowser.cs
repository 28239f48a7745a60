namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

// Note: Some browser panes support a refresh callback triggered by a refresh button that is available on the page.
public interface IRiaRefreshableWebBrowser : IRiaWebBrowser
{
    bool CanRefresh { get; }

    void Refresh();
}
