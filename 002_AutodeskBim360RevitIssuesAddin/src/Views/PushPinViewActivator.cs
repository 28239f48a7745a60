/*
 * Finds, switches to and aims the model view that belongs to an issue push pin.
 * ActivatePushPinView resolves the view by viewable id, then by view name, and falls back to the
 * add-in's custom 3D view for 3D pins. It requests a view change only when that view is not
 * already active, and posts an info notice with a help link when it has just switched to the
 * custom view. OrientatePushPinView repeats the same lookup. Only when that view is already the
 * active one, and both pin and view are 3D, does it set the camera inside a transaction and zoom
 * to a rectangle built from the pin's camera data.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.Notify;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Extensions;
using System.Globalization;

namespace Autodesk.Bim360.Revit.Issues.Addin.Views
{
    #region Class PushPinViewActivator

    public class PushPinViewActivator : IPushPinViewActivator
    {
        private readonly ICustomViewManager _customViewManager;
        private readonly IViewHelpers _viewHelpers;
        private readonly IApplicationState _applicationState;
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IHelpLinkProvider _helpLinkProvider;
        private readonly IAdapterFactory _adapterFactory;

        #region Constructors

        public PushPinViewActivator(
            ICustomViewManager customViewManager,
            IViewHelpers viewHelpers,
            IApplicationState applicationState,
            IRequestCoordinator requestCoordinator,
            IHelpLinkProvider helpLinkProvider,
            IAdapterFactory adapterFactory)
        {
            Check.IsNotNull(customViewManager, nameof(customViewManager));
            Check.IsNotNull(viewHelpers, nameof(viewHelpers));
            Check.IsNotNull(applicationState, nameof(applicationState));
            Check.IsNotNull(requestCoordinator, nameof(requestCoordinator));
            Check.IsNotNull(helpLinkProvider, nameof(helpLinkProvider));
            Check.IsNotNull(adapterFactory, nameof(adapterFactory));

            _customViewManager = customViewManager;
            _viewHelpers = viewHelpers;
            _applicationState = applicationState;
            _requestCoordinator = requestCoordinator;
            _helpLinkProvider = helpLinkProvider;
            _adapterFactory = adapterFactory;
        }

        #endregion Constructors

        /// <summary>
        /// Views are compared by UniqueId rather than by reference, so a different adapter for the
        /// same view still counts as active. A null ActiveView always leads to a request, and the
        /// method returns true only when it requested a change.
        /// </summary>
        public bool ActivateView(IView view, IUIDocument uiDocument)
        {
            Check.IsNotNull(view, nameof(view));
            Check.IsNotNull(uiDocument, nameof(uiDocument));

            var activeView = uiDocument.ActiveView;
            if (activeView?.UniqueId == view.UniqueId)
            {
                // This view is already active.
                return false;
            }

            uiDocument.RequestViewChange(view);
            return true;
        }

        /// <summary>
        /// Activates and orientates a view for the specified push pin.
        /// </summary>
        /// <param name="pushPin">The push pin.</param>
        /// <param name="uiDocument">The current UI document.</param>
        /// <returns>The active view.</returns>
        public IView ActivatePushPinView(IPushPin pushPin, IUIDocument uiDocument)
        {
            Check.IsNotNull(pushPin, nameof(pushPin));
            Check.IsNotNull(uiDocument, nameof(uiDocument));

            var view = GetPushPinView(pushPin, uiDocument);

            if (view != null)
            {
                var isViewReactivated = ActivateView(view, uiDocument);

                // The notice is posted only when the view was actually switched, so selecting
                // another pin while the custom view is already active does not repeat it.
                if (isViewReactivated && IsCustomView(view, uiDocument))
                {
                    // The help link is placed into the localized text as argument zero and
                    // formatted with the current culture.
                    var helpLink = _helpLinkProvider.GetHelpLink(Constants.CustomViewHID);
                    _requestCoordinator.Make(
                        new NotifyRequest(
                            "info",
                            string.Format(
                                provider: CultureInfo.CurrentCulture,
                                format: AddinResources.CustomViewNotificationText,
                                arg0: helpLink)));
                }
            }

            // When no view is resolved, for example a 2D pin whose view matches neither by id nor
            // by name, the currently active view is returned instead.
            return view ?? uiDocument.ActiveView;
        }

        /// <summary>
        /// Orientates the push pin view to make the push pin visible in the current view.
        /// </summary>
        /// <param name="pushPin">The push pin.</param>
        /// <param name="uiDocument">The current UI document.</param>
        public void OrientatePushPinView(IPushPin pushPin, IUIDocument uiDocument)
        {
            Check.IsNotNull(pushPin, nameof(pushPin));
            Check.IsNotNull(uiDocument, nameof(uiDocument));
            // The document is required because both the custom view lookup and the transaction are
            // built from it.
            Check.IsNotNull(uiDocument.Document, nameof(uiDocument.Document));

            var view = GetPushPinView(pushPin, uiDocument);
            // Orientation only acts on the view that is already active. If the pin's view is a
            // different one, it must be activated first; a null ActiveView also ends here.
            if (view == null || view.UniqueId != uiDocument.ActiveView?.UniqueId)
            {
                // Do not orientate if view not found or not orientate already active view
                return;
            }

            // Only 3D orientation supported for now
            if (pushPin.Is3D && view.Is3D())
            {
                // Setting the camera changes the document, so it runs inside a transaction that is
                // committed after SetOrientation. The using block disposes the transaction even
                // when SetOrientation throws before Commit.
                using (var transaction = _adapterFactory.CreateTransaction(uiDocument.Document))
                {
                    // Start the transaction.
                    transaction.Start("Revit Issues Select Push Pin Transaction");

                    SetOrientation(pushPin, view, uiDocument);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Resolution order: when AlwaysUseIssuesAddinView is on, 3D pins always get the custom
        /// view. Otherwise the viewable id is tried, then the view name, and only 3D pins fall back
        /// to the custom view, so an unmatched 2D pin yields null.
        /// </summary>
        private IView GetPushPinView(IPushPin pushPin, IUIDocument uiDocument)
        {
            IView view;

            if (_applicationState.ViewSettings.AlwaysUseIssuesAddinView && pushPin.Is3D)
            {
                view = _customViewManager.GetOrCreateCustomIssuesView(uiDocument.Document);
            }
            else
            {
                view = _viewHelpers.FindViewInDocumentById(uiDocument, pushPin.ViewableId) ??
                              _viewHelpers.FindViewInDocumentByName(uiDocument, pushPin.ViewName);

                if (view == null && pushPin.Is3D)
                {
                    view = _customViewManager.GetOrCreateCustomIssuesView(uiDocument.Document);
                }
            }

            return view;
        }

        private bool IsCustomView(IView view, IUIDocument uiDocument)
        {
            // Matching is by name only: any view whose name equals this document's custom view
            // name is treated as the custom view.
            return view.Name == _customViewManager.GetCustomIssuesViewName(uiDocument.Document);
        }

        private void SetOrientation(IPushPin pushPin, IView view, IUIDocument uiDocument)
        {
            var didOrientate = _viewHelpers.OrientateView(
                view,
                pushPin.Data.Eye,
                pushPin.Data.Up,
                pushPin.Data.Target);
            // If the camera could not be set, the zoom is skipped as well.
            if (!didOrientate)
            {
                return;
            }

            // Orthographic pins supply a height and perspective pins a field of view; a missing
            // value is passed on as 0.0. For example, OrthographicHeight 12.5 passes 12.5, and a
            // perspective pin with FieldOfView null passes 0.0.
            var size = pushPin.Data.IsOrthographic
                ? pushPin.Data.OrthographicHeight
                : pushPin.Data.FieldOfView;
            // Only the first two entries of the result are used, as the two corners given to
            // ZoomAndCenterRectangle.
            var corners = _viewHelpers.CalculateCorners(view, pushPin.Data.Eye, pushPin.Data.Target, size ?? 0.0);
            var uiView = _viewHelpers.GetUiView(view, uiDocument);

            // When no UI view is returned for this view, the camera stays set but no zoom is
            // applied.
            if (uiView != null)
            {
                uiView.ZoomAndCenterRectangle(corners[0], corners[1]);
            }
        }
    }

    #endregion Class PushPinViewActivator
}
