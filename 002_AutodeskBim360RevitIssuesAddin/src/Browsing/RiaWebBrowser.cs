/*
 * Base browser control for the add-in's web pages, built on the CefSharp WPF ChromiumWebBrowser
 * and acting as its own life-span handler. It binds a host object to JavaScript under the name
 * HostObject, paints an opaque white background, and cancels every popup. On name-resolution or
 * disconnection errors it replaces the page with an offline template. A URL passed to LoadOrDefer
 * loads only once the browser is both created (OnAfterCreated) and initialized; whichever event
 * comes last runs the queued load. OnBeforeClose resets both flags, so later requests are queued
 * again.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Extensions;
using CefSharp;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using IWindowInfo = CefSharp.IWindowInfo;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    [ExcludeFromCodeCoverage]
    public class RiaWebBrowser : CefSharp.Wpf.ChromiumWebBrowser, ILifeSpanHandler, IRiaWebBrowser
    {
        private bool _created;
        private bool _isBrowserInitialized;
        /// <summary>
        /// Only one load is queued: each deferred call overwrites the URL of the previous one.
        /// </summary>
        private bool _deferredLoad;
        private string _deferredUrl;
        private const int MaxColorValue = 255;

        private readonly ITemplateProvider _templateProvider;
        private readonly object _hostObject;
        private readonly ILogger _logger;

        protected RiaWebBrowser(ITemplateProvider templateProvider, ILogger logger, object hostObject)
        {
            _hostObject = hostObject ?? throw new ArgumentNullException(nameof(hostObject));
            _templateProvider = templateProvider;

            _logger = logger;

            IsBrowserInitializedChanged += OnIsBrowserInitializedChanged;
            LoadError += OnLoadError;
            // All four channels at 255 pack to 0xFFFFFFFF, which is opaque white.
            BrowserSettings.BackgroundColor = ColorToUInt(Color.FromArgb(MaxColorValue, MaxColorValue, MaxColorValue,
                MaxColorValue));
            LifeSpanHandler = this;
            // If the page asks for HostObject while it is not bound, HandleResolveObject registers
            // it again.
            JavascriptObjectRepository.ResolveObject += HandleResolveObject;
            var bindingOptions = new BindingOptions
            {
                Binder = new AddinBinder()
            };
            JavascriptObjectRepository.Register(HostObjectName, hostObject, bindingOptions);
        }

        public string HostObjectName => "HostObject";

        private static uint ColorToUInt(Color color)
        {
            // Packs ARGB into one value with alpha in the top byte: A=255, R=0x10, G=0x20, B=0x30
            // gives 0xFF102030.
            return ((uint)color.A << 24) | ((uint)color.R << 16) |
                    ((uint)color.G << 8) | (uint)color.B;
        }

        public void LoadOrDefer(string url)
        {
            _logger.LogInformation("RIA: LoadOrDefer:enter");
            if (_created && _isBrowserInitialized)
            {
                _logger.LogInformation("RIA: LoadOrDefer: CEF is initialised, loading");
                // When the browser is ready, the URL loads at once and any queued URL is dropped.
                Load(url);
                _deferredLoad = false;
                _deferredUrl = null;
            }
            else
            {
                _logger.LogInformation("RIA: LoadOrDefer: CEF is not initialised, deferring");
                _deferredLoad = true;
                _deferredUrl = url;
            }
        }

        private void CheckAndLoadDeferred()
        {
            if (!_deferredLoad)
            {
                return;
            }

            if (!_created || !_isBrowserInitialized)
            {
                return;
            }

            _logger.LogInformation("RIA: CheckAndLoadDeferred: loading a deferred url");
            // The flag is cleared before loading, so a later created or initialized event does not
            // load the same URL again.
            _deferredLoad = false;
            Load(_deferredUrl);
            _deferredUrl = null;
        }

        private void OnIsBrowserInitializedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _logger.LogInformation("RIA: OnIsBrowserInitialised:enter");
            var oldValue = _isBrowserInitialized;
            var newValue = (bool)e.NewValue;
            _isBrowserInitialized = newValue;

            // Only a change from false to true can run the queued load; a change back to false
            // only updates the flag.
            if (!oldValue && newValue)
            {
                CheckAndLoadDeferred();
            }
        }

        public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
        {
            // Returning true cancels every popup, and no new browser is created.
            newBrowser = null;
            return true;
        }

        public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
        {
            _logger.LogInformation("RIA: OnAfterCreated:enter");
            _created = true;
            CheckAndLoadDeferred();
        }

        public bool DoClose(IWebBrowser browserControl, IBrowser browser)
        {
            // Returning false lets the close proceed with CefSharp's default handling.
            return false;
        }

        public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
        {
            _created = false;
            _isBrowserInitialized = false;
        }

        public void ForceResize()
        {
            if (!_isBrowserInitialized)
            {
                return;
            }

            // The host is reported hidden and then visible again. GetBrowserHost may return null,
            // hence the null checks.
            this.GetBrowserHost()?.WasHidden(true);
            this.GetBrowserHost()?.WasHidden(false);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Base disposal runs first. The ResolveObject handler is removed only on explicit
            // disposal and only if the repository still exists.
            base.Dispose(isDisposing);

            if (isDisposing && JavascriptObjectRepository != null)
            {
                JavascriptObjectRepository.ResolveObject -= HandleResolveObject;
            }
        }

        private void HandleResolveObject(object sender, CefSharp.Event.JavascriptBindingEventArgs e)
        {
            if (e.ObjectName == HostObjectName && !e.ObjectRepository.IsBound(HostObjectName))
            {
                // This re-registration uses BindingOptions.DefaultBinder, not the AddinBinder
                // given in the constructor.
                e.ObjectRepository.Register(HostObjectName, _hostObject, BindingOptions.DefaultBinder);
            }
        }

        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            var specialErrorCodes = new [] { CefErrorCode.NameNotResolved, CefErrorCode.InternetDisconnected };
            // Only NameNotResolved and InternetDisconnected show the offline template; every other
            // error code is left as CEF reports it.
            var isSpecialErrorCode = Array.Exists(specialErrorCodes, err => err == e.ErrorCode);

            if (!isSpecialErrorCode)
            {
                return;
            }

            // Both placeholders are filled with localized text before the template replaces the
            // page contents.
            var text = _templateProvider.LoadTemplate(KnownTemplates.Offline)
                                        .Replace("{OfflineUrlText}", AddinResources.CannotLoadUrlText)
                                        .Replace("{OfflineUrlTitle}", AddinResources.CannotLoadUrlTitle);
            this.LoadHtml(text);
        }
    }
}
