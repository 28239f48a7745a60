/*
 * Page-facing select-model calls: token and current project are answered through callbacks, plus
 * open and cancel.
 */
using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public interface ISelectModelHostObjectAdapter
    {
        void getToken(IJavascriptCallback callback);
        void getCurrentProject(IJavascriptCallback callback);
        void onOpen(string selectedModelData);
        void onCancel();
    }
}
