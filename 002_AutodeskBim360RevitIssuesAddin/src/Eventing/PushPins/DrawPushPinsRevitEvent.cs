/*
 * Revit external event that redraws push pins on the active view of the current document and then
 * refreshes the views so the new drawing appears. It resolves the active UI document when the
 * event runs rather than at construction, so it always works on whichever document is active at
 * that moment.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPins
{
    using System.Threading;

    using Helpers;
    using RevitAPI.Adapters.DB;
    using Autodesk.Extensions;
    using Revit.Addin.Support.Revit;
    using Autodesk.Bim360.Revit.Issues.Addin.PushPins;

    /// <summary>
    /// Revit external event for drawing push pins.
    /// </summary>
    public class DrawPushPinsRevitEvent : IRevitEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DrawPushPinsRevitEvent(
            IRevitActiveUIDocumentProvider revitActiveUIDocumentProvider,
            IPushPinDrawingCoordinator pushPinDrawingCoordinator,
            IViewHelpers viewHelpers)
        {
            Check.IsNotNull(revitActiveUIDocumentProvider, nameof(revitActiveUIDocumentProvider));
            Check.IsNotNull(pushPinDrawingCoordinator, nameof(pushPinDrawingCoordinator));
            Check.IsNotNull(viewHelpers, nameof(viewHelpers));

            _revitActiveUIDocumentProvider = revitActiveUIDocumentProvider;
            _pushPinDrawingCoordinator = pushPinDrawingCoordinator;
            _viewHelpers = viewHelpers;
        }

        /// <inheritdoc />
        /// <remarks>
        /// At the moment the service only supports 3D push pins and that is what the code in here assumes, too.
        /// But the API was meant to support different types.
        /// </remarks>
        public void Execute(CancellationToken ct)
        {
            var activeDoc = _revitActiveUIDocumentProvider.Active;

            // With no active UI document, or one without a document, the event does nothing, so
            // the drawing coordinator never receives null.
            if (activeDoc != null)
            {
                IDocument doc = activeDoc.Document;
                if (doc == null)
                {
                    return;
                }

                _pushPinDrawingCoordinator.DrawPushPinsOnActiveView(doc);
                // The refresh comes after drawing so the views show the pins that were just drawn.
                _viewHelpers.RefreshViews(activeDoc);
            }
        }

        private readonly IRevitActiveUIDocumentProvider _revitActiveUIDocumentProvider;

        private readonly IPushPinDrawingCoordinator _pushPinDrawingCoordinator;

        private readonly IViewHelpers _viewHelpers;
    }
}
