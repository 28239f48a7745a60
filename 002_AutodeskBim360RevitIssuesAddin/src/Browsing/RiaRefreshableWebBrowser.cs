/*
 * Adds refreshing to RiaWebBrowser by delegating to the host object, which also reports whether
 * refreshing is currently possible.
 */
using CefSharp;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    [ExcludeFromCodeCoverage]
    public class RiaRefreshableWebBrowser : RiaWebBrowser, IRiaRefreshableWebBrowser
    {
        private readonly IRiaRefreshableHostObject _hostObject;

        protected RiaRefreshableWebBrowser(ITemplateProvider templateProvider, ILogger logger, IRiaRefreshableHostObject hostObject) : base(templateProvider, logger, hostObject)
        {
            _hostObject = hostObject;
        }

        public bool CanRefresh => _hostObject.IsRefreshCallbackAvailable;

        public void Refresh()
        {
            // Refresh does nothing when the host object reports no refresh callback.
            if (CanRefresh)
            {
                _hostObject.RefreshPageContents();
            }
        }
    }
}
