/*
 * Two settable flags that are copied into the view-online options before its URL is built.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Browsing
{
    public class ViewOnlineInitialState
    {
        public bool UserHasMcAccess { get; set; }

        public bool IsAccProject { get; set; }
    }
}
