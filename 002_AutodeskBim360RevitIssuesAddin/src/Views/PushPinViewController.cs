/*
 * Keeps the issue push pins in the model in step with a shared pin map: it adds, removes or
 * selects pins in the map, then asks for them to be redrawn. Redraw and orientation work is queued
 * through the request coordinator, except in ForceHidePushPins, which runs its handler at once.
 * Selecting a pin picks a target view, queues an orientation request for that view, redraws the
 * pins, and shows a help notice when the target is the add-in's custom issues view while the user
 * is in another view.
 */
using System.Collections.Generic;
using System.Globalization;

using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.Notify;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.DrawPushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.ViewOrientation;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.Views
{
    public class PushPinViewController : IPushPinViewController
    {
        private readonly IPushPinMap _pushPinMap;
        private readonly IPushPinDrawer _pushPinDrawer;
        private readonly IViewHelpers _viewHelpers;
        private readonly ICustomViewManager _customViewManager;
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IRequestHandlerFactory _requestHandlerFactory;
        private readonly IUIApplicationProvider _uiApplicationProvider;
        private readonly IApplicationState _applicationState;
        private readonly IHelpLinkProvider _helpLinkProvider;
        private readonly IApplication _application;

        public PushPinViewController(
            IPushPinMap pushPinMap,
            IPushPinDrawer pushPinDrawer,
            IViewHelpers viewHelpers,
            ICustomViewManager customViewManager,
            IRequestCoordinator requestCoordinator,
            IRequestHandlerFactory requestHandlerFactory,
            IUIApplicationProvider uiApplicationProvider,
            IApplicationState applicationState,
            IHelpLinkProvider helpLinkProvider,
            IApplication application)
        {
            _pushPinMap = pushPinMap;
            _pushPinDrawer = pushPinDrawer;
            _viewHelpers = viewHelpers;
            _customViewManager = customViewManager;
            _requestCoordinator = requestCoordinator;
            _requestHandlerFactory = requestHandlerFactory;
            _uiApplicationProvider = uiApplicationProvider;
            _applicationState = applicationState;
            _helpLinkProvider = helpLinkProvider;
            _application = application;
        }

        /// <summary>
        /// Pins are shown only in 3D views; in any other view the draw request hides them. While a
        /// view activation is in progress, the selected pin is oriented against the new active view
        /// before the draw request is queued.
        /// </summary>
        public void DrawPushPins()
        {
            var uiDoc = _uiApplicationProvider.UIApplication?.ActiveUIDocument;
            var activeView = uiDoc?.ActiveView as IView;
            // With no open document, or an active view that isn't an IView, nothing is queued.
            if (activeView == null)
            {
                return;
            }

            var is3dView = activeView.Is3D;
            if (_applicationState.IsViewActivationInProgress)
            {
                _requestCoordinator.Make(new OrientateViewRequest(_pushPinMap.GetSelectedPushPin(), activeView));
            }

            _requestCoordinator.Make(new DrawPushPinsRequest {HidePushPins = !is3dView});
        }

        /// <summary>
        /// A null document leaves both the drawn pins and the map untouched.
        /// </summary>
        public void ClearPushPins(IDocument document)
        {
            if (document == null)
            {
                return;
            }
            _pushPinDrawer.Reset(document);
            _pushPinMap.Reset();
        }

        /// <summary>
        /// The handler runs at once with the current UI application, so the pins are hidden without
        /// waiting for the coordinator.
        /// </summary>
        public void ForceHidePushPins()
        {
            _requestHandlerFactory.Create(
                new DrawPushPinsRequest
                {
                    HidePushPins = true
                })
                .Execute(_uiApplicationProvider.UIApplication);
        }

        /// <summary>
        /// Adding a pin whose id is already in the map replaces that pin; in both cases the whole
        /// set is redrawn.
        /// </summary>
        public void AddPushPin(IPushPin pushPin)
        {
            _pushPinMap.AddOrUpdate(pushPin);
            DrawPushPins();
        }

        public void RemovePushPin(string pushPinId)
        {
            _pushPinMap.Remove(pushPinId);
            DrawPushPins();
        }

        /// <summary>
        /// A null or empty id only clears the state: pins are deselected, the model selection is
        /// emptied and the pins are redrawn.
        /// </summary>
        public void SelectPushPin(string pushPinId)
        {
            _pushPinMap.Deselect();
            _uiApplicationProvider.UIApplication.ActiveUIDocument.Selection.SetElementIds(new List<IElementId>());

            var isCustomViewSelected = false;

            if (!string.IsNullOrEmpty(pushPinId))
            {
                var pushPin = _pushPinMap.Select(pushPinId);
                var pushPinView = GetPushPinView(pushPin);
                isCustomViewSelected = IsCustomView(pushPinView);
                _requestCoordinator.Make(new OrientateViewRequest(pushPin, pushPinView));
            }

            DrawPushPins();

            // The notice is queued after the draw, and only when IsCustomView found that the pin
            // goes to the custom view while another view is active.
            if (isCustomViewSelected)
            {
                _requestCoordinator.Make(new NotifyRequest("info",
                    string.Format(CultureInfo.CurrentCulture, AddinResources.CustomViewNotificationText,
                        _helpLinkProvider.GetHelpLink(_application.RevitVersionNumber, Constants.CustomViewHID))));
            }
        }

        /// <summary>
        /// The view is chosen in this order: the custom issues view if the settings force it;
        /// otherwise the view matching the issue's viewable id, then a view matching the pin's view
        /// name, and last the custom issues view, which is created if it is missing.
        /// </summary>
        private IView GetPushPinView(IPushPin pushPin)
        {
            var uiDocument = _uiApplicationProvider.UIApplication.ActiveUIDocument;

            if (_applicationState.ViewSettings.AlwaysUseIssuesAddinView)
            {
                return _customViewManager.GetOrCreateCustomIssuesView(uiDocument.Document);
            }

            var viewToOrientate = _viewHelpers.FindViewInDocumentById(uiDocument, pushPin.Data?.RawIssue?.ViewableData?.ViewableId)
                       ?? _viewHelpers.FindViewInDocumentByName(uiDocument, pushPin.ViewName)
                       ?? _customViewManager.GetOrCreateCustomIssuesView(uiDocument.Document);

            return viewToOrientate;
        }

        /// <summary>
        /// Views are compared by name, not by id, and the result is false whenever the settings
        /// force the custom view.
        /// </summary>
        private bool IsCustomView(IView viewToOrientate)
        {
            var isCustomViewSelected = false;
            var uiDocument = _uiApplicationProvider.UIApplication.ActiveUIDocument;
            var activeView = uiDocument.ActiveView;
            if (!_applicationState.ViewSettings.AlwaysUseIssuesAddinView &&
                viewToOrientate.Name == _customViewManager.GetCustomIssuesViewName(uiDocument.Document) &&
                viewToOrientate.Name != activeView.Name)
            {
                isCustomViewSelected = true;
            }

            return isCustomViewSelected;
        }
    }
}
