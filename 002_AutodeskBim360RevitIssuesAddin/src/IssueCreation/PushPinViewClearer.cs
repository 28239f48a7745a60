/*
 * Clears issue push pins from the active view. It resets the in-memory push pin state, redraws the
 * active view from that empty state, then refreshes the views so the change appears on screen. The
 * three steps must run in this order.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class PushPinViewClearer : IPushPinViewClearer
    {
        private readonly IPushPinCoordinator _pushPinCoordinator;
        private readonly IPushPinDrawingCoordinator _pushPinDrawingCoordinator;
        private readonly IViewHelpers _viewHelpers;

        public PushPinViewClearer(
            IPushPinCoordinator pushPinCoordinator, 
            IPushPinDrawingCoordinator pushPinDrawingCoordinator, 
            IViewHelpers viewHelpers)
        {
            Check.IsNotNull(pushPinCoordinator, nameof(pushPinCoordinator));
            Check.IsNotNull(pushPinDrawingCoordinator, nameof(pushPinDrawingCoordinator));
            Check.IsNotNull(viewHelpers, nameof(viewHelpers));
            _pushPinCoordinator = pushPinCoordinator;
            _pushPinDrawingCoordinator = pushPinDrawingCoordinator;
            _viewHelpers = viewHelpers;
        }

        public void ClearPushPins(IUIDocument uiDocument)
        {
            Check.IsNotNull(uiDocument, nameof(uiDocument));

            var document = uiDocument.Document;
            // A UI document with no document is a no-op, so the push pin state is not reset
            // either.
            if (document == null)
                return;

            // Reset the in-memory push pin state
            _pushPinCoordinator.Reset();

            // Redraw the active view, now with no push pins
            _pushPinDrawingCoordinator.DrawPushPinsOnActiveView(document);

            // Refresh the views
            _viewHelpers.RefreshViews(uiDocument);
        }
    }
}
