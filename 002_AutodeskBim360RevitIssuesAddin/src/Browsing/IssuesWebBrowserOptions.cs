/*
 * Builds the URL of the main issues pane by appending the query string from
 * CommonWebBrowserOptions to the configured IssuesUiUri. It extends that query string with the
 * pushpin toggle state taken from the application state.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Extensions;
using Microsoft.Extensions.Options;
using System.Globalization;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class IssuesWebBrowserOptions : CommonWebBrowserOptions, IIssuesWebBrowserOptions
    {
        public IssuesWebBrowserOptions(
            IApplicationState applicationState,
            IOptions<BrowserOptions> browserOptions,
            IRevitVersionProvider revitVersionProvider,
            IAddinInformationProvider addinVersionProvider,
            IAddinDataEnvironmentProvider addinDataEnvironmentProvider
            ) : base(revitVersionProvider, addinVersionProvider, addinDataEnvironmentProvider)
        {
            applicationState.IsNotNull(nameof(applicationState));
            browserOptions.IsNotNull(nameof(browserOptions));
            browserOptions.Value.IsNotNull(nameof(browserOptions.Value));

            _applicationState = applicationState;
            _browserOptions = browserOptions.Value;

        }

        private readonly IApplicationState _applicationState;
        private readonly BrowserOptions _browserOptions;
        /// <summary>
        /// Evaluated on every read; the query string is appended directly, with no separator added
        /// here.
        /// </summary>
        public string IssuesUri => _browserOptions.IssuesUiUri + GetQueryString();

        protected override void SetupOptions(IDictionary<string, string> queryStringCollection)
        {
            queryStringCollection.IsNotNull(nameof(queryStringCollection));

            base.SetupOptions(queryStringCollection);
            // The value is the inverse of PushPinsHidden, lowercased: hidden pushpins give
            // "false". IDictionary.Add rejects a repeated key, so the base entries must not
            // already contain this one.
            queryStringCollection.Add(KnownQueryStringParameters.TogglePushpinsInitialState,
                (!_applicationState.PushPinsHidden).ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
        }
    }
}
