/*
 * Common browser options plus a settable initial state for the view-online page.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Browsing
{
    public interface IViewOnlineWebBrowserOptions : ICommonWebBrowserOptions
    {
        ViewOnlineInitialState ViewOnlineInitialState { get; set; }
    }
}
