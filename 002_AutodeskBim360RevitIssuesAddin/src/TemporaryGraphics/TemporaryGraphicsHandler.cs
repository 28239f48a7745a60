/*
 * Handles clicks on temporary-graphics controls. The clicked control's index is mapped through the
 * push pin drawer to a pin Guid, and the pin coordinator resolves that Guid to a pin. A resolved
 * pin becomes the selection, events that activate and orientate its view are posted to the scoped
 * event queue, a redraw is triggered, and the host page is given the pin's identifier. The
 * remaining members report fixed constants that identify this server to the host, and ToRevit
 * wraps the handler in the host adapter.
 */
using System;
using System.Threading;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.TemporaryGraphics
{
    /// <summary>
    /// The add-in's server of the host's temporary graphics handler service: a click on a drawn push pin selects it,
    /// activates and orientates its view, redraws the push pins and tells the page which issue was clicked.
    /// </summary>
    public class TemporaryGraphicsHandler : ITemporaryGraphicsHandler
    {
        private readonly IPushPinDrawer _pushPinDrawer;
        private readonly IPushPinCoordinator _pushPinCoordinator;
        private readonly IDrawPushPinsSequencer _drawPushPinsSequencer;
        private readonly IScopedRevitEventQueue _scopedRevitEventQueue;
        private readonly IIssuesHostObject _issuesHostObject;

        public TemporaryGraphicsHandler(
            IPushPinDrawer pushPinDrawer,
            IPushPinCoordinator pushPinCoordinator,
            IDrawPushPinsSequencer drawPushPinsSequencer,
            IScopedRevitEventQueue scopedRevitEventQueue,
            IIssuesHostObject issuesHostObject)
        {
            Check.IsNotNull(pushPinDrawer, nameof(pushPinDrawer));
            Check.IsNotNull(pushPinCoordinator, nameof(pushPinCoordinator));
            Check.IsNotNull(drawPushPinsSequencer, nameof(drawPushPinsSequencer));
            Check.IsNotNull(scopedRevitEventQueue, nameof(scopedRevitEventQueue));
            Check.IsNotNull(issuesHostObject, nameof(issuesHostObject));

            _pushPinDrawer = pushPinDrawer;
            _pushPinCoordinator = pushPinCoordinator;
            _drawPushPinsSequencer = drawPushPinsSequencer;
            _scopedRevitEventQueue = scopedRevitEventQueue;
            _issuesHostObject = issuesHostObject;
        }

        public void OnClick(ITemporaryGraphicsCommandData data)
        {
            Check.IsNotNull(data, nameof(data));

            // a control that shows no push pin of ours
            var pushPin = _pushPinCoordinator.TryGet(_pushPinDrawer.GetPushPinOnView(data.Index));
            // For an unresolved index nothing is selected, posted or redrawn.
            if (pushPin == null)
            {
                return;
            }

            // Set first, so the events are posted and the redraw is triggered only after the
            // coordinator holds the new selection.
            _pushPinCoordinator.SelectedPushPinId = pushPin.Guid;
            // Posted with CancellationToken.None, so nothing here can cancel them; the activation
            // is posted before the orientation.
            _scopedRevitEventQueue.Post<ActivatePushPinViewRevitEvent>(CancellationToken.None);
            _scopedRevitEventQueue.Post<OrientateViewRevitEvent>(CancellationToken.None);
            _drawPushPinsSequencer.TriggerPushPinDrawing();
            // The returned task is discarded, so OnClick returns without waiting for the page, and
            // any failure of that call is not observed here.
            _ = _issuesHostObject.PushPinClicked(pushPin.Identifier);
        }

        public string GetDescription() => Constants.RiaTemporaryGraphicsServerDescription;

        public string GetName() => Constants.RiaTemporaryGraphicsServerName;

        public Guid GetServerId() => Constants.RiaTemporaryGraphicsServerGuid;

        public string GetVendorId() => Constants.RiaVendorId;

        /// <summary>
        /// Throws InvalidCastException, rather than returning null, when the adapter is not a T.
        /// </summary>
        public T ToRevit<T>() where T : class =>
            new TemporaryGraphicsHandlerAdapter(this) as T
            ?? throw new InvalidCastException($"{nameof(TemporaryGraphicsHandler)} does not convert to {typeof(T).Name}.");
    }
}
