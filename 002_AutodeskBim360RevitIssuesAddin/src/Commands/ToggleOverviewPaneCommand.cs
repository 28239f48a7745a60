/*
 * Defines the command that toggles the overview pane, following the issues-pane toggle. It has a
 * command class that carries the identifier and an availability class that uses
 * ToggleOverviewPaneCommandAvailabilityAdapter. Its adapter shows or hides the pane.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Revit.Attributes;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class ToggleOverviewPaneCommand : RevitCommandAdapter<ExternalApplication, ToggleOverviewPaneCommandAdapter>
    {
        /// <summary>
        /// Returned by CommandName for the base adapter.
        /// </summary>
        internal const string CommandId = "ToggleOverviewPaneCommand-037abdd4-709b-4fc8-951a-87dea428f69e";
        protected override string CommandName { get { return CommandId; } }
    }

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class ToggleOverviewPaneCommandAvailability : RevitCommandAvailabilityAdapter<ExternalApplication, ToggleOverviewPaneCommandAvailabilityAdapter>
    {

    }

    /// <summary>
    /// Holds only the overview pane; visibility state lives in that pane, not here.
    /// </summary>
    public class ToggleOverviewPaneCommandAdapter : IRevitCommandAdapter
    {
        private readonly IOverviewPane _overviewPane;

        public ToggleOverviewPaneCommandAdapter(IOverviewPane overviewPane)
        {
            _overviewPane = overviewPane;
        }

        public (Result Result, string Message) Execute(string inputJournalInstructions, StringBuilder outputJournalInstructions, IList<IElement> errorElements)
        {
            // Reads the current visibility each time, so successive runs alternate: shown becomes
            // hidden, and hidden becomes shown.
            if (_overviewPane.IsShown())
            {
                _overviewPane.Hide();
            }
            else
            {
                _overviewPane.Show();
            }

            // Reports Succeeded on both branches. The journal arguments and errorElements are not
            // used.
            return (Result.Succeeded, null);
        }
    }
}
