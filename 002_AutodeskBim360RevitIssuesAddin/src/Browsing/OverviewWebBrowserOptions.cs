/*
 * Builds the overview page URL from the configured OverviewUri and the shared query string of
 * ICommonWebBrowserOptions.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Extensions;
using Microsoft.Extensions.Options;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class OverviewWebBrowserOptions : IOverviewWebBrowserOptions
    {
        public OverviewWebBrowserOptions(
            IOptions<BrowserOptions> browserOptions,
            ICommonWebBrowserOptions commonWebBrowserOptions
            )
        {
            browserOptions.IsNotNull(nameof(browserOptions));
            browserOptions.Value.IsNotNull(nameof(browserOptions.Value));
            commonWebBrowserOptions.IsNotNull(nameof(commonWebBrowserOptions));

            _browserOptions = browserOptions.Value;
            _commonWebBrowserOptions = commonWebBrowserOptions;

        }

        private readonly BrowserOptions _browserOptions;
        private readonly ICommonWebBrowserOptions _commonWebBrowserOptions;
        /// <summary>
        /// Evaluated on each read, so GetQueryString is called again every time. Its result is
        /// appended directly, with no separator added here.
        /// </summary>
        public string OverviewUri => _browserOptions.OverviewUri + _commonWebBrowserOptions.GetQueryString();
    }
}
