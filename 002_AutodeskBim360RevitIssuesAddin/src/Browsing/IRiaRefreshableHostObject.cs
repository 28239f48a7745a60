using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

// Note: Some browser panes support a refresh callback triggered by a refresh button that is available on the page.
public interface IRiaRefreshableHostObject
{
    bool IsRefreshCallbackAvailable { get; }

    bool RefreshPageContents();
    void Reset();
    void SetRefreshCallback(IJavascriptCallback callback);
}
