/*
 * Creates a browser for a dialog, pairing its host object with the address to load.
 */
using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface IDialogWebBrowserFactory
{
    IRiaWebBrowser Create(IDialogHostObject dialogHostObject, string address);
}
