/*
 * Minimal browser surface: load a URL, possibly deferred, and force a resize.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface IRiaWebBrowser
{
    void LoadOrDefer(string url);
    void ForceResize();
}
