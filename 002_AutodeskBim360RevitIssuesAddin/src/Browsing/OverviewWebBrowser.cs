/*
 * Shows the overview page; all behaviour comes from the base classes, which bind the given
 * OverviewHostObject to JavaScript.
 */
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class OverviewWebBrowser : RiaRefreshableWebBrowser, IOverviewWebBrowser
    {
        public OverviewWebBrowser(ITemplateProvider templateProvider, ILogger logger, OverviewHostObject hostObject) : base(templateProvider, logger, hostObject)
        {
        }
    }
}
