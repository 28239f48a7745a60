/*
 * Builds the add-in's Revit user interface in one pass. Configure first creates the issues ribbon
 * tab and its panel. It then registers two dockable panes: the issues pane and the overview pane.
 * Each pane gets an id made from a fixed GUID in Constants and a localized title from
 * AddinResources. All collaborators are injected and passed through Check.IsNotNull in the
 * constructor. The class holds no state besides them.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class RevitUiConfigurator : IRevitUiConfigurator
    {
        private readonly IUIControlledApplication _controlledApplication;
        private readonly IRibbonPanelFactory _ribbonPanelFactory;
        private readonly IIssuesPane _issuesPane;
        private readonly IDockablePaneIdFactory _paneIdFactory;
        private readonly IOverviewPane _overviewPane;

        public RevitUiConfigurator(
            IUIControlledApplication controlledApplication,
            IRibbonPanelFactory ribbonPanelFactory,
            IIssuesPane issuesPane,
            IOverviewPane overviewPane,
            IDockablePaneIdFactory paneIdFactory)
        {
            Check.IsNotNull(ribbonPanelFactory, nameof(ribbonPanelFactory));
            Check.IsNotNull(issuesPane, nameof(issuesPane));
            Check.IsNotNull(overviewPane, nameof(overviewPane));
            Check.IsNotNull(paneIdFactory, nameof(paneIdFactory));
            Check.IsNotNull(controlledApplication, nameof(controlledApplication));

            _controlledApplication = controlledApplication;
            _ribbonPanelFactory = ribbonPanelFactory;
            _issuesPane = issuesPane;
            _overviewPane = overviewPane;
            _paneIdFactory = paneIdFactory;
        }

        public void Configure()
        {
            // The ribbon must come first, because RibbonPanelFactory.Create adds its panel to a
            // tab found by the name AddinResources.IssuesTabName. This line is what creates that
            // tab.
            CreateRibbon();
            CreateIssuesPane();
            CreateOverviewPane();
        }

        private void CreateIssuesPane()
        {
            // Each pane's id comes from its own GUID constant, and the registered provider is the
            // injected pane object. Changing a GUID changes which pane the registration points to.
            IDockablePaneId id = _paneIdFactory.Create(Constants.IssuesPaneGuid);
            _controlledApplication.RegisterDockablePane(id, AddinResources.IssuesPanelName, _issuesPane);
        }

        private void CreateOverviewPane()
        {
            IDockablePaneId id = _paneIdFactory.Create(Constants.OverviewPaneGuid);
            _controlledApplication.RegisterDockablePane(id, AddinResources.OverviewPanelName, _overviewPane);
        }

        private void CreateRibbon()
        {
            _controlledApplication.CreateRibbonTab(AddinResources.IssuesTabName);
            _ribbonPanelFactory.Create();
        }
    }
}
