using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchDialog;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.PickObject;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    /// <summary>
    /// An <see cref="IRevitEvent"/> that will allow an <see cref="IPushPin"/> to be selected and then open the Create Issue
    /// dialog.
    /// </summary>
    internal class CreateIssueRevitEvent : IRevitEvent
    {
        private readonly CreateIssueDialogSettingsFactory _createIssueDialogSettingsFactory;
        private readonly IRequestHandlerFactory _requestHandlerFactory;
        private readonly IRevitCurrentUIApplicationProvider _applicationProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateIssueRevitEvent"/> class.
        /// </summary>
        /// <param name="createIssueDialogSettingsFactory">A factory for <see cref="IDialogSettings"/></param>
        /// <param name="requestHandlerFactory">A factory for <see cref="IRequestHandler"/></param>
        /// <param name="applicationProvider">Gives the application the event runs in</param>
        public CreateIssueRevitEvent(
            CreateIssueDialogSettingsFactory createIssueDialogSettingsFactory,
            IRequestHandlerFactory requestHandlerFactory,
            IRevitCurrentUIApplicationProvider applicationProvider)
        {
            _createIssueDialogSettingsFactory = createIssueDialogSettingsFactory;
            _requestHandlerFactory = requestHandlerFactory;
            _applicationProvider = applicationProvider;
        }

        /// <inheritdoc />
        public void Execute(CancellationToken ct)
        {
            IUIApplication app = _applicationProvider.Current;
            ISelectionFilter filter = new IssueCreatableSelectionFilter();
            IUIDocument uiDocument = app.ActiveUIDocument;
            if (uiDocument == null)
                return;
            
            bool isSuccess = uiDocument.Selection.TryPickObject(
                ObjectType.PointOnElement, 
                filter, 
                AddinResources.CreateIssuePickingStatusMessage,
                out IReference _);

            if (!isSuccess)
                return;

            IDialogSettings dialogSettings = _createIssueDialogSettingsFactory.Create();

            LaunchDialogRequest request = new LaunchDialogRequest(dialogSettings);
            IRequestHandler handler = _requestHandlerFactory.Create(request);
            handler.Execute(app);
        }
    }
}
