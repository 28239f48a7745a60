/*
 * Defines the command that toggles the issues pane. The command class supplies its identifier, and
 * the availability class defers to ToggleIssuesPaneCommandAvailabilityAdapter.
 * ToggleIssuesPaneCommandAdapter switches the pane between shown and hidden.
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
    public class ToggleIssuePaneCommand : RevitCommandAdapter<ExternalApplication, ToggleIssuesPaneCommandAdapter>
    {
        /// <summary>
        /// Returned by CommandName, and this is the value the base adapter receives for this
        /// command.
        /// </summary>
        internal const string CommandId = "ToggleIssuePaneCommand-037abdd4-709b-4fc8-951a-87dea428f69e";
        protected override string CommandName { get { return CommandId; } }
    }

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class ToggleIssuePaneCommandAvailability : RevitCommandAvailabilityAdapter<ExternalApplication, ToggleIssuesPaneCommandAvailabilityAdapter>
    {

    }

    /// <summary>
    /// Holds only the issues pane, and all visibility state lives in that pane.
    /// </summary>
    public class ToggleIssuesPaneCommandAdapter : IRevitCommandAdapter
    {
        private readonly IIssuesPane _issuesPane;

        public ToggleIssuesPaneCommandAdapter(IIssuesPane issuesPane)
        {
            Check.IsNotNull(issuesPane, nameof(issuesPane));
            _issuesPane = issuesPane;
        }

        /// <summary>
        /// Decides from the pane's current IsShown state, so repeated runs alternate: shown becomes
        /// hidden, and hidden becomes shown.
        /// </summary>
        public (Result Result, string Message) Execute(string inputJournalInstructions, StringBuilder outputJournalInstructions, IList<IElement> errorElements)
        {
            if (_issuesPane.IsShown())
            {
                _issuesPane.Hide();
            }
            else
            {
                _issuesPane.Show();
            }

            // Always reports Succeeded. The journal arguments and errorElements are unused.
            return (Result.Succeeded, null);
        }
    }
}
