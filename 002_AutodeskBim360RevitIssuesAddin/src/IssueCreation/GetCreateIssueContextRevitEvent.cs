using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class GetCreateIssueContextRevitEvent : IRevitEventWithResult<ICreateIssueContext>
    {
        private readonly IUIDocument _activeDocument;
        private readonly IReferencePicker _referencePicker;
        private readonly IPushPinViewClearer _pushPinViewClearer;
        private readonly IRevitCloudCameraConverter _cameraConverter;
        private readonly IUnreliableDocsDataLookup _unreliableDocsDataLookup;
        private readonly ICreateIssueSnapshotter _createIssueSnapshotter;

        public GetCreateIssueContextRevitEvent(
            IUIDocument activeDocument,
            IReferencePicker referencePicker,
            IPushPinViewClearer pushPinViewClearer,
            IUnreliableDocsDataLookup unreliableDocsDataLookup,
            IRevitCloudCameraConverter camera,
            ICreateIssueSnapshotter createIssueSnapshotter)
        {
            Check.IsNotNull(activeDocument, nameof(activeDocument));
            Check.IsNotNull(referencePicker, nameof(referencePicker));
            Check.IsNotNull(pushPinViewClearer, nameof(pushPinViewClearer));
            Check.IsNotNull(unreliableDocsDataLookup, nameof(unreliableDocsDataLookup));
            Check.IsNotNull(camera, nameof(camera));
            Check.IsNotNull(createIssueSnapshotter, nameof(createIssueSnapshotter));
            _activeDocument = activeDocument;
            _referencePicker = referencePicker;
            _pushPinViewClearer = pushPinViewClearer;
            _unreliableDocsDataLookup = unreliableDocsDataLookup;
            _cameraConverter = camera;
            _createIssueSnapshotter = createIssueSnapshotter;
        }

        public ICreateIssueContext Execute(CancellationToken ct)
        {
            Autodesk.Bim360.RevitAPI.Adapters.DB.IDocument activeDocument = _activeDocument.Document;
            if (activeDocument == null || _activeDocument.ActiveView == null)
                return null;

            ct.ThrowIfCancellationRequested();

            // Note that unfortunately there's a potential time gap between when we look what the unreliable assignment is here and when ultimately
            // we submit the issue to the Forge DM. That could potentially be an issue if the data looked up here is considered "stale" by the time
            // we try to use it again (or the unreliable path changes) by the time we use it again
            (Guid folderId, string docsRootPath, string docsLineageUrn, int docsVersion, string docsPath) =
                _unreliableDocsDataLookup.GetUnreliableDocsDataForCurrentDocument();

            ct.ThrowIfCancellationRequested();

            _pushPinViewClearer.ClearPushPins(_activeDocument);

            ct.ThrowIfCancellationRequested();

            // Get the user to pick the reference for the issue; note that it is possible for picking to be canceled
            IPicked3DReference picked = _referencePicker.Pick3DElementForCreateIssue(_activeDocument);
            if (picked == null)
                return null;

            ct.ThrowIfCancellationRequested();

            // We need the active view as the view the user will see as the created issue (fuzzy language intentional because Forge has just one view
            // but Revit has 2 conceptual views here being created -- the "Forge view" and the "snapshot")
            if (_activeDocument.ActiveView is IView3D view3D)
            {
                byte[] snapshotImage = _createIssueSnapshotter.TakeSnapshot(activeDocument, picked);

                ct.ThrowIfCancellationRequested();

                AccIssuePushpinCamera camera = _cameraConverter.GetViewAsCloudCamera(
                    _activeDocument,
                    view3D, 
                    picked);

                ct.ThrowIfCancellationRequested();

                return new CreateIssue3DContext(
                    folderId,
                    picked,
                    docsRootPath,
                    docsVersion,
                    docsLineageUrn,
                    view3D.UniqueId,
                    view3D.Name, // We purposely use the view's name and not the caption here (e.g., we want this to be "{3D}" not "3D: Phase 1")
                    docsPath,
                    camera,
                    snapshotImage);
            }

            return null;
        }
    }
}
