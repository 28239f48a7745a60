/*
 * File name of the HTML template RiaWebBrowser loads after network errors.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public static class KnownTemplates
    {
        public static readonly string Offline = "offline-template.html";
    }
}
