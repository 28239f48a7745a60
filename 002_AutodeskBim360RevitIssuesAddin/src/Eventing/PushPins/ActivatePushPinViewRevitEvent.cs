/*
 * Runs as a Revit external event that activates the view for the currently selected push pin and
 * selects the model element that the pin refers to. Execute reads the selected pin id from the
 * shared push pin coordinator, clears the current selection, activates the pin's view, then looks
 * up the element by the pin's external id and selects it. When the activated view is the custom
 * issues view, its phase is set to the element's created phase inside a transaction. A missing pin
 * or element ends the work early without throwing.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPins
{
    using System;
    using System.Threading;

    using Autodesk.Bim360.RevitAPI.Adapters.DB;
    using RevitAPIUI.Adapters;
    using Autodesk.Extensions;
    using RevitAPI.Adapters.Factories;
    using Helpers;
    using Revit.Addin.Support.Revit;
    using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
    using Views;

    /// <summary>
    /// A Revit External Event for activating push pin views.
    /// </summary>
    public class ActivatePushPinViewRevitEvent : IRevitEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivatePushPinViewRevitEvent(
            IUIDocument activeDocument,
            IPushPinCoordinator pushPinCoordinator,
            IPushPinViewActivator pushPinViewActivator,
            ICustomViewManager customViewManager,
            IAdapterFactory adapterFactory)
        {
            Check.IsNotNull(activeDocument, nameof(activeDocument));
            Check.IsNotNull(pushPinCoordinator, nameof(pushPinCoordinator));
            Check.IsNotNull(pushPinViewActivator, nameof(pushPinViewActivator));
            Check.IsNotNull(customViewManager, nameof(customViewManager));
            Check.IsNotNull(adapterFactory, nameof(adapterFactory));

            _activeDocument = activeDocument;
            _pushPinCoordinator = pushPinCoordinator;
            _pushPinViewActivator = pushPinViewActivator;
            _customViewManager = customViewManager;
            _adapterFactory = adapterFactory;
        }

        /// <inheritdoc />
        /// <remarks>
        /// At the moment the service only supports 3d push pins and that's what the code in here assumes too.
        /// But the API was designed to allow for other push pin types too.
        /// </remarks>
        public void Execute(CancellationToken ct)
        {
            Guid selectedPushPinId = _pushPinCoordinator.SelectedPushPinId;
            IPushPin pushPin = _pushPinCoordinator.TryGet(selectedPushPinId);

            // Selection is cleared before the pin lookup result is checked, so the previous
            // selection is gone even when the pin cannot be found.
            ResetObjectSelection(_activeDocument);

            // This means we couldn't find the push pin by it's id and have no data to work with.
            if (pushPin == null)
            {
                return;
            }

            // The view is activated before the element lookup, so the pin's view still opens when
            // the element no longer exists in the model.
            IView activatedView = _pushPinViewActivator.ActivatePushPinView(pushPin, _activeDocument);
            IElement pushPinElement = GetPushPinElement(pushPin, _activeDocument);

            // It is guaranteed that something in the BIM model might be missing.
            // We have to continue without selecting the element because the push pin view is more important then selecting a certain object.
            if (pushPinElement != null)
            {
                SelectObject(pushPinElement, _activeDocument);

                IDocument document = _activeDocument.Document;

                // Aligning the phase needs the document, to read the custom view name and open a
                // transaction, and an activated view. If either is null, this step is skipped and
                // the element stays selected.
                if (document != null && activatedView != null)
                {
                    // Depending on the Revit version this may throw an exception.
                    if (IsCustomView(activatedView, document))
                    {
                        SetPhaseOfActivatedViewToElementCreatedPhase(pushPinElement, activatedView, document);
                    }
                }
            }
        }

        /// <summary>
        /// It is a known limitation that Revit may throw an unknown exception when trying to set the phase of a view.
        /// Revit 2024 doesn't like this but Revit 2025 is ok with it.
        /// </summary>
        private void SetPhaseOfActivatedViewToElementCreatedPhase(IElement element, IView activatedView, IDocument document)
        {
            IElementId viewPhase = activatedView.GetParameterViewPhase();
            IElementId elementCreatedPhaseId = element.CreatedPhaseId;

            // Writes only when the phases differ, so no transaction is opened when the view
            // already shows the element's phase.
            if (!viewPhase.Equals(elementCreatedPhaseId))
            {
                // Changing a view parameter modifies the document, so it happens inside a started
                // transaction. If SetParameterViewPhase throws, Commit is skipped and the using
                // block still disposes the transaction.
                using (ITransaction transaction = _adapterFactory.CreateTransaction(document))
                {
                    transaction.Start("Revit Issues Set Phase Of Custom 3D Issues View");

                    activatedView.SetParameterViewPhase(elementCreatedPhaseId);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Compares by name only, so any view whose name equals this document's custom issues view
        /// name is treated as the custom view.
        /// </summary>
        private bool IsCustomView(IView view, IDocument document)
        {
            string customViewName = _customViewManager.GetCustomIssuesViewName(document);

            return view.Name == customViewName;
        }

        private void ResetObjectSelection(IUIDocument uiDocument)
        {
            uiDocument.Selection.SetElementIds(new System.Collections.Generic.List<IElementId>());
        }

        private IElement GetPushPinElement(IPushPin pushPin, IUIDocument uiDocument)
        {
            string elementId = pushPin.Data?.ExternalId;

            // Example: an external id that is null, empty or "0" yields no element. Any other
            // string is passed to the document lookup, which can itself return null.
            if (!string.IsNullOrEmpty(elementId) && !string.Equals(elementId, "0", StringComparison.OrdinalIgnoreCase))
            {
                return uiDocument.Document?.GetElement(elementId);
            }
            else
            {
                return null;
            }
        }

        private void SelectObject(IElement element, IUIDocument uiDocument)
        {
            uiDocument.Selection.SetElementIds(new System.Collections.Generic.List<IElementId>()
            {
                element.Id
            });
        }

        private readonly IUIDocument _activeDocument;

        private readonly IPushPinCoordinator _pushPinCoordinator;

        private readonly IPushPinViewActivator _pushPinViewActivator;

        private readonly ICustomViewManager _customViewManager;

        private readonly IAdapterFactory _adapterFactory;
    }
}
