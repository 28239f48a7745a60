/*
 * Revit external event that reorients the view of the push pin currently selected in the shared
 * push pin coordinator. Unlike the activation event, it leaves the element selection and the view
 * phase untouched and only asks the view activator to orientate the view.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPins
{
    using System.Threading;

    using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
    using RevitAPIUI.Adapters;
    using Autodesk.Extensions;
    using Revit.Addin.Support.Revit;
    using Views;

    /// <summary>
    /// A Revit External Event for orientating push pin views.
    /// </summary>
    public class OrientateViewRevitEvent : IRevitEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OrientateViewRevitEvent(
            IUIDocument activeDocument, IPushPinCoordinator pushPinCoordinator, IPushPinViewActivator pushPinViewActivator)
        {
            Check.IsNotNull(activeDocument, nameof(activeDocument));
            Check.IsNotNull(pushPinCoordinator, nameof(pushPinCoordinator));
            Check.IsNotNull(pushPinViewActivator, nameof(pushPinViewActivator));

            _activeDocument = activeDocument;
            _pushPinCoordinator = pushPinCoordinator;
            _pushPinViewActivator = pushPinViewActivator;
        }

        /// <inheritdoc />
        /// <remarks>
        /// At the moment the service only supports 3d push pins and that's what the code in here assumes too.
        /// But the API was designed to allow for other push pin types too.
        /// </remarks>
        public void Execute(CancellationToken ct)
        {
            // The selected id is read when the event runs, not when it is constructed, so the pin
            // chosen last before execution is the one used.
            var selectedPushPinId = _pushPinCoordinator.SelectedPushPinId;
            IPushPin pushPin = _pushPinCoordinator.TryGet(selectedPushPinId);

            // This means we couldn't find the push pin by it's id and have no data to work with.
            if (pushPin == null)
            {
                // Returning silently keeps an unknown or stale pin id from reaching the view
                // activator.
                return;
            }

            _pushPinViewActivator.OrientatePushPinView(pushPin, _activeDocument);
        }

        private readonly IUIDocument _activeDocument;

        private readonly IPushPinCoordinator _pushPinCoordinator;

        private readonly IPushPinViewActivator _pushPinViewActivator;
    }
}
