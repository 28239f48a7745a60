/*
 * Base class for a dockable pane that shows a web page. Each subclass supplies the page Uri.
 * Reload loads that Uri into the browser, and Unload loads a blank page instead. Show, Hide and
 * IsShown look up the live Revit pane by Id on every call. While no pane with that Id exists, Show
 * and Hide do nothing and IsShown returns false. Reload raises the Reloading event before the
 * browser is asked to load, so handlers run first.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public abstract class RiaDockablePane : IRiaDockablePane
    {
        /// <summary>
        /// SetupDockablePane passes this value, 300, to the pane data configurator as the pane's
        /// minimum width.
        /// </summary>
        private const int DefaultMinWidth = 300;

        private readonly IRiaDockabledPaneDataConfigurator _dockabledPaneDataConfigurator;
        private readonly IUIApplicationProvider _uiApplicationProvider;

        private readonly IDockablePaneStatic _dockablePaneStatic;

        protected RiaDockablePane(
            IRiaRefreshableWebBrowser browser,
            IDockablePaneIdFactory dockablePaneIdFactory,
            IRiaDockabledPaneDataConfigurator dockabledPaneDataConfigurator,
            IUIApplicationProvider uiApplicationProvider,
            IDockablePaneStatic dockablePaneStatic,
            Guid idGuid
            )
        {
            Check.IsNotNull(browser, nameof(browser));
            Check.IsNotNull(dockablePaneIdFactory, nameof(dockablePaneIdFactory));
            Check.IsNotNull(dockabledPaneDataConfigurator, nameof(dockabledPaneDataConfigurator));
            Check.IsNotNull(uiApplicationProvider, nameof(uiApplicationProvider));
            Check.IsNotNull(dockablePaneStatic, nameof(dockablePaneStatic));

            _dockabledPaneDataConfigurator = dockabledPaneDataConfigurator;
            _uiApplicationProvider = uiApplicationProvider;
            _dockablePaneStatic = dockablePaneStatic;

            Browser = browser;
            Id = dockablePaneIdFactory.Create(idGuid);
        }

        protected abstract string Uri { get; }

        protected IRiaRefreshableWebBrowser Browser { get; }

        /// <summary>
        /// Recomputed on every access. It is null whenever PaneExists reports no pane for Id, which
        /// is why every caller uses the null-conditional operator.
        /// </summary>
        protected IDockablePane DockablePane => _dockablePaneStatic.PaneExists(Id) ? _uiApplicationProvider.UIApplication.GetDockablePane(Id) : null;

        public IDockablePaneId Id { get; }

        public int MinWidth => DefaultMinWidth;

        /// <summary>
        /// A plain stored flag that is never read from or written to the live Revit pane.
        /// </summary>
        public bool IsVisible { get; set; }

        public void Hide()
        {
            DockablePane?.Hide();
        }

        public bool HasBeenLoaded { get; private set; }

        public bool IsShown()
        {
             // Returns false when the pane does not exist yet, instead of failing.
             return DockablePane?.IsShown() ?? false;
        }

        public void Load()
        {
            // Load and Reload behave the same way, so either call marks the pane as loaded.
            Reload();
        }

        public virtual void SetupDockablePane(IDockablePaneProviderData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            _dockabledPaneDataConfigurator.Configure(data, MinWidth);
        }

        public void Show()
        {
            DockablePane?.Show();
        }

        public void Reload()
        {
            // Set before the browser call, so the flag is already true even if the load is
            // deferred. Unload never clears it.
            HasBeenLoaded = true;
            OnReloading();
            Browser.LoadOrDefer(Uri);
        }

        public void Unload()
        {
            Browser.LoadOrDefer( Constants.BlankUri );
        }

        public event EventHandler Reloading;

        /// <summary>
        /// Subclasses that override this must call the base method, or Reloading handlers stop
        /// being raised.
        /// </summary>
        protected virtual void OnReloading()
        {
            Reloading?.Invoke(this, EventArgs.Empty);
        }
    }
}
