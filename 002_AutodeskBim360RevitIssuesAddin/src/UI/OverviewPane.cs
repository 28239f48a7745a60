/*
 * Specializes the shared docked web pane for the overview page. The base receives the overview
 * pane id, and the URI comes from the overview browser options. When the host sets up the pane,
 * the base configures it first and the overview page then makes itself the pane's content.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Extensions;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class OverviewPane

    public class OverviewPane : RiaDockablePane, IOverviewPane
    {
        private readonly IOverviewPanePage _panePage;

        private readonly IOverviewWebBrowserOptions _webBrowserOptions;

        #region Constructors

        public OverviewPane(
            IOverviewWebBrowser browser,
            IDockablePaneIdFactory dockablePaneIdFactory,
            IRiaDockabledPaneDataConfigurator dockabledPaneDataConfigurator,
            IOverviewWebBrowserOptions webBrowserOptions,
            IOverviewPanePage panePage,
            IUIApplicationProvider uiApplicationProvider,
            IDockablePaneStatic dockablePaneStatic)
            : base(
                browser: browser,
                dockablePaneIdFactory: dockablePaneIdFactory,
                dockabledPaneDataConfigurator: dockabledPaneDataConfigurator,
                uiApplicationProvider: uiApplicationProvider,
                dockablePaneStatic: dockablePaneStatic,
                idGuid: Constants.OverviewPaneGuid)
        {
            Check.IsNotNull(webBrowserOptions, nameof(webBrowserOptions));
            // Both the options and the page are required; the page is used in SetupDockablePane to
            // attach the pane's content.
            Check.IsNotNull(panePage, nameof(panePage));

            _webBrowserOptions = webBrowserOptions;
            _panePage = panePage;

        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Use the provided data to setup dockable pane.
        /// </summary>
        /// <param name="data">Data provided to dockable pane provider.</param>
        public override void SetupDockablePane(IDockablePaneProviderData data)
        {
            // Base setup runs first, so the page's FrameworkElement assignment is the last one
            // made.
            base.SetupDockablePane(data);

            // Set the data for the browser pane.
            _panePage.SetFrameworkElement(data);
        }
        #endregion Overrides
        /// <summary>
        /// The URI is read from the options on every access, so the base always gets the current
        /// overview URI rather than a value fixed at construction.
        /// </summary>
        protected override string Uri => _webBrowserOptions.OverviewUri;
    }

    #endregion Class OverviewPane
}
