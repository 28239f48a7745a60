using System;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using JetBrains.Annotations;
using Microsoft.Extensions.Options;
using Autodesk.Extensions;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Entry point for <see cref="ViewSettingsWebBrowser"/> options.
    /// </summary>
    [UsedImplicitly]
    public class ViewSettingsWebBrowserOptions : IViewSettingsWebBrowserOptions
    {
        private readonly BrowserOptions _browserOptions;
        private readonly ICommonWebBrowserOptions _commonbrowserOptions;
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewSettingsWebBrowserOptions"/> class.
        /// </summary>
        /// <param name="browserOptions">Browser options.</param>
        /// <param name="commonbrowserOptions">Browser options.</param>
        public ViewSettingsWebBrowserOptions(
            IOptions<BrowserOptions> browserOptions,
            ICommonWebBrowserOptions commonbrowserOptions)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));
            Check.IsNotNull(browserOptions.Value, nameof(browserOptions.Value));
            Check.IsNotNull(commonbrowserOptions, nameof(commonbrowserOptions));
            _browserOptions = browserOptions.Value;
            _commonbrowserOptions = commonbrowserOptions;
        }
        /// <summary>
        /// Gets the Uri for the ViewSettings WebApplication.
        /// </summary>
        public string ViewSettingsUri => _browserOptions.ViewSettingsUri + _commonbrowserOptions.GetQueryString();
    }
}
