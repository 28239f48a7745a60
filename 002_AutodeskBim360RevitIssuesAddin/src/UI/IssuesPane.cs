/*
 * Specializes the shared docked web pane for the issue tracker. It gives the base the issues pane
 * id and supplies the issues URI. When the host sets up the pane, the base configures it first and
 * the issues page then makes itself the pane's content. Refresh and RefreshOrReload let callers
 * update the browser without rebuilding the pane.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Extensions;
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class IssuesPane

    public class IssuesPane : RiaDockablePane, IIssuesPane
    {

        private readonly IIssuesWebBrowserOptions _browserOptions;
        private readonly IPanePage _panePage;

        #region Constructors

        public IssuesPane(
            IIssuesWebBrowser browser, 
            IDockablePaneIdFactory dockablePaneIdFactory, 
            IRiaDockabledPaneDataConfigurator riaDockabledPaneDataConfigurator, 
            IIssuesWebBrowserOptions browserOptions, 
            IIssuesPanePage panePage,
            IUIApplicationProvider uiApplicationProvider,
            IDockablePaneStatic dockablePaneStatic)
            : base(browser, dockablePaneIdFactory, riaDockabledPaneDataConfigurator, uiApplicationProvider,dockablePaneStatic, Constants.IssuesPaneGuid)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));

            _browserOptions = browserOptions;
            _panePage = panePage;
        }

        #endregion Constructors

        #region Overrides

        protected override string Uri => _browserOptions.IssuesUri;

        /// <summary>
        /// Use the provided data to setup dockable pane.
        /// </summary>
        /// <param name="data">Data provided to dockable pane provider.</param>
        public override void SetupDockablePane(IDockablePaneProviderData data)
        {
            // Order matters: the page assigns FrameworkElement after the base has configured the
            // data, so the page's assignment is the last one made.
            base.SetupDockablePane(data);

            // Set the data for the browser pane.
            _panePage.SetFrameworkElement(data);
        }

        #endregion Overrides

        #region Public Methods

        public void Refresh()
        {
            // Null-conditional, so the call does nothing when there is no browser yet.
            Browser?.Refresh();
        }

        public void RefreshOrReload()
        {
            // When the browser reports that it cannot refresh, the method falls back to the base
            // class Reload.
            if (Browser.CanRefresh)
            {
                Refresh();
            }
            else
            {
                Reload();
            }
        }

        #endregion
    }

    #endregion Class IssuesPane
}
