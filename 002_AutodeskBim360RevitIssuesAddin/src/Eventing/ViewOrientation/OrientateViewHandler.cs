/*
 * Moves the user to an issue push pin. If the requested view first has to be activated, the
 * handler stops there and records that in IsViewActivationInProgress. Otherwise it selects the
 * pin's element, orientates the camera when both the pin and the view are 3D, and refreshes the
 * views. The orientation runs inside a transaction, and the zoom rectangle is derived from the
 * pin's saved camera data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Views;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ViewOrientation
{
    /// <summary>
    /// A request handler for an <see cref="OrientateViewRequest"/>.
    /// </summary>
    public class OrientateViewHandler : BaseRequestHandler
    {
        private readonly OrientateViewRequest _request;
        private readonly IViewHelpers _viewHelpers;
        private readonly IApplicationState _state;
        private readonly IAdapterFactory _adapterFactory;
        private readonly IViewActivator _viewActivator;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrientateViewHandler"/> class.
        /// </summary>
        /// <param name="viewHelpers">A collection of helper methods for working with <see cref="IView"/>s.</param>
        /// <param name="viewActivator">An <see cref="IViewActivator"/> that will activate <see cref="IView"/>s.</param>
        /// <param name="adapterFactory">A factory for creating objects that implement adapter interfaces.</param>
        /// <param name="state">An <see cref="IApplicationState"/> storing state about the plugin.</param>
        /// <param name="request">The <see cref="OrientateViewRequest"/>.</param>
        public OrientateViewHandler(IViewHelpers viewHelpers, IViewActivator viewActivator, IAdapterFactory adapterFactory, IApplicationState state, OrientateViewRequest request)
        {
            _request = request ?? throw new ArgumentNullException(nameof(request));
            _viewHelpers = viewHelpers ?? throw new ArgumentNullException(nameof(viewHelpers));
            _viewActivator = viewActivator ?? throw new ArgumentNullException(nameof(viewActivator));
            _adapterFactory = adapterFactory ?? throw new ArgumentNullException(nameof(adapterFactory));
            _state = state;
        }

        /// <inheritdoc />
        public override void Execute(IUIApplication app)
        {
            app = app ?? throw new ArgumentNullException(nameof(app));
            if (app.ActiveUIDocument == null)
                throw new ArgumentException("The application must have an active UI document.", nameof(app));

            var uiDocument = app.ActiveUIDocument;
            
            // The flag is true only when ActivateView switched views; a missing pin or view, or a
            // completed orientation, sets it back to false.
            _state.IsViewActivationInProgress = Execute(uiDocument);
        }

        /// <summary>
        /// Returns whether a view activation was started, which is the value stored in the
        /// application state.
        /// </summary>
        private bool Execute(IUIDocument uiDocument)
        {
            var pushPin = _request.PushPin;
            var view = _request.View;
            // OrientateViewRequest's constructor already rejects nulls; here a missing pin or view
            // simply returns false instead of throwing.
            if (pushPin == null || view == null)
                return false;

            // not in the actual active view - need to activate it
            if (_viewActivator.ActivateView(view))
                return true;

            // Reached only when ActivateView returned false, so the selection and the zoom act on
            // the current UI document without switching views.
            SelectObject(pushPin, uiDocument);
            
            Orientate(pushPin, view, uiDocument);            
            
            // The refresh runs whether or not Orientate changed the camera, for example for a 2D
            // pin or a 2D view.
            _viewHelpers.RefreshViews(uiDocument);
            return false;
        }

        private void Orientate(IPushPin target, IView view, IUIDocument uiDocument)
        {
            if (target == null)
                return;

            if (view == null)
                return;

            // We can only orientate the targeted view if the
            // target push pin is in 3D and so is the active view
            if (target.Is3D && view.Is3D)
            {
                // If SetOrientation throws, Commit is skipped and the using block still disposes
                // the transaction.
                using (var transaction = _adapterFactory.CreateTransaction(uiDocument.Document))
                {
                    transaction.Start("Revit Issues Select Push Pin Transaction");
                    SetOrientation(target, view, uiDocument);
                    transaction.Commit();
                }
            }
        }

        private void SetOrientation(IPushPin pushPin, IView view, IUIDocument uiDocument)
        {
            // Orientate already checks Is3D, so this throw only matters for other callers of this
            // method.
            if (!view.Is3D)
                throw new InvalidOperationException("Cannot set orientation when view is not a 3D view");
            
            bool isOrientated = _viewHelpers.OrientateView(view, pushPin.Data.Eye, pushPin.Data.Up, pushPin.Data.Target);
            // When OrientateView fails, the zoom is skipped, but Orientate still commits the
            // transaction.
            if (!isOrientated)
                return;

            // Orthographic pins use their stored height, or 0 when it is null; perspective pins
            // use the field of view. For example, an orthographic height of 12.5 gives 12.5, and a
            // missing height gives 0.
            var pinMetric = pushPin.Data.IsOrthographic ? pushPin.Data.OrthographicHeight ?? 0 : pushPin.Data.FieldOfView;

            // Only corners[0] and corners[1] are read below, so the array must hold at least two
            // points or the zoom throws.
            IXYZ[] corners = _viewHelpers.CalculateCorners(view, pushPin.Data.Eye, pushPin.Data.Target, pinMetric);

            var uiView = _viewHelpers.GetUiView(view, uiDocument);
            uiView.ZoomAndCenterRectangle(corners[0], corners[1]);
        }

        private void SelectObject(IPushPin pushPin, IUIDocument uiDocument)
        {
            // A null pin or null data yields null here, which the next check turns into an early
            // return.
            string pushPinElementIdStr = pushPin?.Data?.ExternalId;
            // Ids that are null, empty or the literal "0" are skipped without a lookup.
            if (string.IsNullOrEmpty(pushPinElementIdStr) || string.Equals(pushPinElementIdStr, "0", StringComparison.OrdinalIgnoreCase))
                return;

            IElement element = uiDocument?.Document?.GetElement(pushPinElementIdStr);
            // Replaces the current selection with this one element; when the id matches no
            // element, the selection is left as it was.
            if (element != null)
                uiDocument.Selection.SetElementIds(new List<IElementId> { element.Id });
        }
    }
}
