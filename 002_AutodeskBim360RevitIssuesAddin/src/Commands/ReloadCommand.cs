/*
 * Defines the Reload command, its availability wrapper and the adapter that does the work. Execute
 * retries loading the active model when loading failed or never produced a model. Otherwise it
 * reloads whichever of the issues and overview panes is currently shown.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Revit.Attributes;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class ReloadCommand : RevitCommandAdapter<ExternalApplication, ReloadCommandAdapter>
    {
        internal const string CommandId = "ReloadCommand-037abdd4-709b-4fc8-951a-87dea428f69e";
        protected override string CommandName { get { return CommandId; } }
    }

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class ReloadCommandAvailability : RevitCommandAvailabilityAdapter<ExternalApplication, ReloadCommandAvailabilityAdapter>
    {

    }

    /// <summary>
    /// Holds the application state and both panes, so one command can either recover the active
    /// model or refresh the visible panes.
    /// </summary>
    public class ReloadCommandAdapter : IRevitCommandAdapter
    {
        private readonly IApplicationState _applicationState;
        private readonly IIssuesPane _issuesPane;
        private readonly IOverviewPane _overviewPane;
        private readonly IActiveModelUpdater _activeModelUpdater;
        private readonly IRevitActiveUIDocumentProvider _revitActiveUIDocumentProvider;

        public ReloadCommandAdapter(
            IApplicationState applicationState,
            IIssuesPane issuesPane,
            IOverviewPane overviewPane,
            IActiveModelUpdater activeModelUpdater,
            IRevitActiveUIDocumentProvider revitActiveUIDocumentProvider)
        {
            Check.IsNotNull(applicationState, nameof(applicationState));
            Check.IsNotNull(issuesPane, nameof(issuesPane));
            Check.IsNotNull(overviewPane, nameof(overviewPane));
            Check.IsNotNull(activeModelUpdater, nameof(activeModelUpdater));
            Check.IsNotNull(revitActiveUIDocumentProvider, nameof(revitActiveUIDocumentProvider));

            _applicationState = applicationState;
            _issuesPane = issuesPane;
            _overviewPane = overviewPane;
            _activeModelUpdater = activeModelUpdater;
            _revitActiveUIDocumentProvider = revitActiveUIDocumentProvider;
        }

        public (Result Result, string Message) Execute(string inputJournalInstructions, StringBuilder outputJournalInstructions, IList<IElement> errorElements)
        {
            // Equivalent to ActiveModelError != null || ActiveModel == null. With an error set, or
            // with neither an error nor a model, the model load is retried. Only a loaded model
            // with no error reaches the pane reloads.
            if (_applicationState.ActiveModelError != null || (_applicationState.ActiveModelError == null && _applicationState.ActiveModel == null))
            {
                // Cleared before Update, so an error recorded during the retry is not wiped out
                // afterwards.
                _applicationState.ActiveModelError = null;
                // With no active document, the error stays cleared and nothing is updated.
                var activeDocument = _revitActiveUIDocumentProvider.Active?.Document;
                if (activeDocument != null)
                {
                    _activeModelUpdater.Update(activeDocument);
                }
            }
            else
            {
                // Each pane is reloaded only if it is shown, so with both panes hidden this branch
                // does nothing.
                if (_issuesPane.IsShown())
                {
                    _issuesPane.Reload();
                }

                if (_overviewPane.IsShown())
                {
                    _overviewPane.Reload();
                }
            }

            // Reports Succeeded on every path, including when nothing was done.
            return (Result.Succeeded, null);
        }
    }
}
