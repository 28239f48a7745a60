using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using JetBrains.Annotations;
using Microsoft.Extensions.Options;
using Autodesk.Extensions;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Entry point for <see cref="ViewOnlineWebBrowser"/> options.
    /// </summary>
    [UsedImplicitly]
    public class ViewOnlineWebBrowserOptions : CommonWebBrowserOptions, IViewOnlineWebBrowserOptions
    {
        private readonly BrowserOptions _browserOptions;
        private ViewOnlineInitialState ViewOnlineInitialState { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewOnlineWebBrowserOptions"/> class.
        /// </summary>
        /// <param name="browserOptions">Browser options story.</param>
        /// <param name="revitVersionProvider">Revit version provider.</param>
        /// <param name="addinVersionProvider">Add-in version provider.</param>
        /// <param name="addinDataEnvironmentProvider">Add-in data environment provider.</param>
        public ViewOnlineWebBrowserOptions(
            IOptions<BrowserOptions> browserOptions,
            Autodesk.Bim360.Revit.Addin.Support.Revit.IRevitVersionProvider revitVersionProvider,
            Autodesk.Bim360.Revit.Addin.Support.Revit.IAddinInformationProvider addinVersionProvider,
            IAddinDataEnvironmentProvider addinDataEnvironmentProvider) : base(revitVersionProvider, addinVersionProvider, addinDataEnvironmentProvider)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));
            Check.IsNotNull(browserOptions.Value, nameof(browserOptions.Value));
            _browserOptions = browserOptions.Value;
        }
        /// <summary>
        /// Gets the Uri for the ViewOnline WebApplication.
        /// </summary>
        /// <param name="viewState">the initial states to pass to the UI.</param>
        /// <returns>The ViewOnline WebApplication Uri.</returns>
        public string GetViewOnlineUri(ViewOnlineInitialState viewState)
        {
            this.ViewOnlineInitialState = viewState;
            return _browserOptions.ViewOnlineUri + GetQueryString();
        }
        /// <inheritdoc/>
        protected override void SetupOptions(IDictionary<string, string> queryStringCollection)
        {
            Check.IsNotNull(queryStringCollection, nameof(queryStringCollection));
            Check.IsNotNull(this.ViewOnlineInitialState, nameof(this.ViewOnlineInitialState));
            base.SetupOptions(queryStringCollection);
            queryStringCollection.Add(KnownQueryStringParameters.UserHasMcAccess,
                this.ViewOnlineInitialState.UserHasMcAccess.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
            queryStringCollection.Add(KnownQueryStringParameters.IsAccProject,
                this.ViewOnlineInitialState.IsAccProject.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
        }
    }
}
