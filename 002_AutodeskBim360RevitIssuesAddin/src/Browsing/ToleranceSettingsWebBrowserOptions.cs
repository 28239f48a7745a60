/*
 * Builds the tolerance settings page URL from the configured ToleranceSettingsUri and the common
 * query string.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Extensions;
using Microsoft.Extensions.Options;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class ToleranceSettingsWebBrowserOptions : IToleranceSettingsWebBrowserOptions
    {
        public ToleranceSettingsWebBrowserOptions(
            IOptions<BrowserOptions> browserOptions,
            ICommonWebBrowserOptions commonbrowserOptions
            )
        {
            browserOptions.IsNotNull(nameof(browserOptions));
            browserOptions.Value.IsNotNull(nameof(browserOptions.Value));
            commonbrowserOptions.IsNotNull(nameof(commonbrowserOptions));

            _browserOptions = browserOptions.Value;
            _commonbrowserOptions = commonbrowserOptions;

        }

        private readonly BrowserOptions _browserOptions;
        private readonly ICommonWebBrowserOptions _commonbrowserOptions;
        /// <summary>
        /// Evaluated on every read, so GetQueryString is called again each time. The query string
        /// is appended directly, with no separator added here.
        /// </summary>
        public string ToleranceSettingsUri => _browserOptions.ToleranceSettingsUri + _commonbrowserOptions.GetQueryString();
    }
}
