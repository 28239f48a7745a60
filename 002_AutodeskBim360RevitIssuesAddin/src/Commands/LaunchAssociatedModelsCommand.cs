/*
 * Defines the command that opens the associated-models dialog. The command class names itself with
 * CommandId, and the availability class defers to
 * LaunchAssociatedModelsCommandAvailabilityAdapter. The adapter's Execute builds fresh dialog
 * settings and passes a launch request to the request coordinator.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchDialog;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Revit.Attributes;
using Autodesk.Extensions;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class LaunchAssociatedModelsCommand : RevitCommandAdapter<ExternalApplication, LaunchAssociatedModelsCommandAdapter>
    {
        /// <summary>
        /// Returned by CommandName below, so changing it changes the name the base class receives.
        /// </summary>
        internal const string CommandId = "LaunchAssociatedModelsCommand-037abdd4-709b-4fc8-951a-87dea428f69e";
        protected override string CommandName { get { return CommandId; } }
    }

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    public class LaunchAssociatedModelsCommandAvailability : RevitCommandAvailabilityAdapter<ExternalApplication, LaunchAssociatedModelsCommandAvailabilityAdapter>
    {

    }

    public class LaunchAssociatedModelsCommandAdapter : IRevitCommandAdapter
    {
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IAssociatedModelsDialogSettingsFactory _settingsFactory;

        public LaunchAssociatedModelsCommandAdapter(IRequestCoordinator requestCoordinator, IAssociatedModelsDialogSettingsFactory settingsFactory)
        {
            _requestCoordinator = requestCoordinator;
            _settingsFactory = settingsFactory;
        }

        /// <summary>
        /// Builds new settings on every call instead of reusing earlier ones. It hands the request
        /// to the coordinator and reports Succeeded without waiting for any outcome. The journal
        /// arguments and errorElements are left untouched.
        /// </summary>
        public (Result Result, string Message) Execute(string inputJournalInstructions, StringBuilder outputJournalInstructions, IList<IElement> errorElements)
        {
            var req = new LaunchDialogRequest(_settingsFactory.Create());
            _requestCoordinator.Make(req);

            return (Result.Succeeded, null);
        }
    }
}
