/*
 * Level strings for notifications; IssuesWebBrowser passes its own levels as literals.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public static class NotificationLevel
    {
        public static readonly string Warning = "warning";
    }
}
