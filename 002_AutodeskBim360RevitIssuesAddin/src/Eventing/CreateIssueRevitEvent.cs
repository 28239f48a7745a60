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
        private readonly ICreateIssueDialogSettingsFactory _createIssueDialogSettingsFactory;
        private readonly IRequestHandlerFactory _requestHandlerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateIssueRevitEvent"/> class.
        /// </summary>
        /// <param name="createIssueDialogSettingsFactory">A factory for <see cref="IDialogSettings"/></param>
        /// <param name="requestHandlerFactory">A factory for <see cref="IRequestHandler"/></param>
        public CreateIssueRevitEvent(
            ICreateIssueDialogSettingsFactory createIssueDialogSettingsFactory,
            IRequestHandlerFactory requestHandlerFactory)
        {
            _createIssueDialogSettingsFactory = createIssueDialogSettingsFactory;
            _requestHandlerFactory = requestHandlerFactory;
        }

        /// <inheritdoc />
        public void Execute(IUIApplication app, CancellationToken ct)
        {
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
