/*
 * Gives the associated-models page address: the URI from the configured BrowserOptions with the
 * common query string added on. The constructor rejects a null options wrapper, null options value
 * or null common options.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
    using Autodesk.Extensions;
    using Microsoft.Extensions.Options;

    public class AssociatedModelsWebBrowserOptions : IAssociatedModelsWebBrowserOptions
    {
        private readonly BrowserOptions _browserOptions;
        private readonly ICommonWebBrowserOptions _commonbrowserOptions;

        public AssociatedModelsWebBrowserOptions(
            IOptions<BrowserOptions> browserOptions,
            ICommonWebBrowserOptions commonbrowserOptions)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));
            Check.IsNotNull(browserOptions.Value, nameof(browserOptions.Value));
            Check.IsNotNull(commonbrowserOptions, nameof(commonbrowserOptions));

            this._browserOptions = browserOptions.Value;
            this._commonbrowserOptions = commonbrowserOptions;
        }

        /// <summary>
        /// This is built again on every read, so current values such as the UI culture are picked
        /// up each time.
        /// </summary>
        public string AssociatedModelsUri => this._browserOptions.AssociatedModelsUri + _commonbrowserOptions.GetQueryString();
    }
}
