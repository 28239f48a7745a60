/*
 * Enables the Reload command only while the issues pane or the overview pane is shown, asking each
 * pane on every check.
 */
using Autodesk.Revit.DB;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Microsoft.Extensions.Logging;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    public class ReloadCommandAvailabilityAdapter : IRevitCommandAvailabilityAdapter
    {
        private readonly IIssuesPane _issuesPane;
        private readonly IOverviewPane _overviewPane;

        public ReloadCommandAvailabilityAdapter(IIssuesPane issuesPane, IOverviewPane overviewPane)
        {
            Check.IsNotNull(issuesPane, nameof(issuesPane));
            Check.IsNotNull(overviewPane, nameof(overviewPane));
            _issuesPane = issuesPane;
            _overviewPane = overviewPane;
        }

        public bool IsCommandAvailable()
        {
            // Both panes are queried before their results are combined, so each IsShown call runs
            // even when the first returns true.
            var isIssueShow = _issuesPane.IsShown();
            var isOverviewShow = _overviewPane.IsShown();
            // For example, issues hidden and overview shown yields true, while both hidden yields
            // false.
            return isIssueShow || isOverviewShow;
        }
    }
}
