/*
 * A CefSharp WPF browser control that also serves as its own life-span handler, holding back a
 * requested URL until CEF reports the browser created. LoadOrDefer and OnAfterCreated share
 * _created, _deferredLoad and _deferredUrl under one lock, so whichever runs second performs the
 * load. Only the latest deferred URL survives. If a host name cannot be resolved, the page is
 * replaced with an offline HTML template, and popups are cancelled. OnBeforeClose clears _created,
 * so any later LoadOrDefer call is deferred again.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using CefSharp;
using CefSharp.Wpf;
using Microsoft.Extensions.Logging;
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    [ExcludeFromCodeCoverage]
    public class IssuesAddinWebBrowser : ChromiumWebBrowser, ILifeSpanHandler
    {
        private const int MaxColorValue = 255;
        private readonly ITemplateProvider _templateProvider;
        private readonly ILogger _logger;
        private bool _created = false;
        private bool _deferredLoad = false;
        private string _deferredUrl;
        private readonly object _deferredLock = new object();

        protected IssuesAddinWebBrowser(ITemplateProvider templateProvider, ILogger logger)
        {
            _templateProvider = templateProvider;
            _logger = logger;
            LoadError += OnLoadError;
            // Opaque white. With all four channels at 255, ColorToUInt returns 0xFFFFFFFF.
            UInt32 BGcolor = ColorToUInt(System.Drawing.Color.FromArgb(MaxColorValue, MaxColorValue, MaxColorValue, MaxColorValue));
            BrowserSettings.BackgroundColor = BGcolor;
            // Registering the control as its own handler makes CEF call OnAfterCreated and
            // OnBeforeClose here, and those callbacks drive the deferral state.
            LifeSpanHandler = this;
        }

        public static UInt32 ColorToUInt(System.Drawing.Color color)
        {
            // Packs the channels as ARGB with alpha in the top byte. For example, A=255, R=16,
            // G=32, B=48 gives 0xFF102030.
            return ((UInt32)color.A << 24) | ((UInt32)color.R << 16) | ((UInt32)color.G << 8) | (UInt32)color.B;
        }

        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            // Only unresolved host names get the offline page. Other load errors are left to the
            // browser.
            if (e.ErrorCode == CefErrorCode.NameNotResolved)
            {
                var template = _templateProvider.LoadTemplate(KnownTemplates.Offline).
                    Replace("{OfflineUrlText}", AddinResources.CannotLoadUrlText).
                    Replace("{OfflineUrlTitle}", AddinResources.CannotLoadUrlTitle);
                this.LoadHtml(template);
            }
        }

        public void LoadOrDefer(string url)
        {
            _logger.LogInformation("RIA: LoadOrDefer:enter");

            // Checking _created and storing the URL under the same lock as OnAfterCreated means a
            // URL can never be stored after that callback has already read the flags and returned.
            lock (_deferredLock)
            {
                if (!_created)
                {
                    _logger.LogInformation("RIA: LoadOrDefer: CEF is not initialised, deferring");

                    // A second call before creation overwrites the first URL, so only the most
                    // recent one loads.
                    _deferredLoad = true;
                    _deferredUrl = url;

                    return;
                }

                _deferredLoad = false;
                _deferredUrl = null;
            }

            _logger.LogInformation("RIA: LoadOrDefer: CEF is initialised, loading");

            // Load is called outside the lock, after the deferral state has been cleared.
            this.Load(url);
        }

        public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName,
            WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures,
            IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
        {
            newBrowser = null;
            // Returning true cancels the popup, and no new browser is created.
            return true;
        }

        public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
        {
            _logger.LogInformation("RIA: OnAfterCreated:enter");
            
            string deferredUrl;
            lock (_deferredLock)
            {
                _created = true;

                if (!_deferredLoad)
                {
                    return;
                }

                _deferredLoad = false;
                deferredUrl = _deferredUrl;
                _deferredUrl = null;
            }

            _logger.LogInformation("RIA: OnAfterCreated: loading a deferred url");

            this.Load(deferredUrl);
        }

        public bool DoClose(IWebBrowser browserControl, IBrowser browser)
        {
            // Returning false lets the default close go ahead.
            return false;
        }

        public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
        {
            lock (_deferredLock)
            {
                _created = false;
            }
        }
    }
}
