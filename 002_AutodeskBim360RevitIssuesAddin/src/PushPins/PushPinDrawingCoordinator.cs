namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
    using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
    using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
    using Autodesk.Bim360.RevitAPI.Adapters.DB;
    using Autodesk.Extensions;
    using System;
    using System.Linq;

    /// <summary>
    /// This class is responsible for orchestrating which pushpins needs to go on what sheets <see cref="PushPinDrawingCoordinator"/>
    /// </summary>
    public class PushPinDrawingCoordinator : IPushPinDrawingCoordinator
    {
        private readonly IPushPinCoordinator _pushPinCoordinator;
        private readonly IPushPinDrawer _pushPinDrawer;
        private readonly ICustomViewManager _customViewManager;
        private readonly IVisibleToDrawablePushPinConverter _visibleToDrawablePushPinConverter;
        private readonly IIssuesHostObject _issuesHostObject;


        /// <summary>
        /// Initializes a new instance of the <see cref="PushPinDrawingCoordinator" /> class.
        /// </summary>
        /// <param name="pushPinCoordinator"> See <see cref="IPushPinCoordinator"/></param>
        /// <param name="pushPinDrawer">See <see cref="IPushPinDrawer"/></param>
        /// <param name="customViewManager">See <see cref="ICustomViewManager"/></param>
        /// <param name="issuesHostObject">See <see cref="IIssuesHostObject"/></param>
        public PushPinDrawingCoordinator(
            IPushPinCoordinator pushPinCoordinator,
            IPushPinDrawer pushPinDrawer,
            ICustomViewManager customViewManager,
            IVisibleToDrawablePushPinConverter visibleToDrawablePushPinConverter,
            IIssuesHostObject issuesHostObject)
        {
            Check.IsNotNull(pushPinCoordinator, nameof(pushPinCoordinator));
            Check.IsNotNull(pushPinDrawer, nameof(pushPinDrawer));
            Check.IsNotNull(customViewManager, nameof(customViewManager));
            Check.IsNotNull(visibleToDrawablePushPinConverter, nameof(visibleToDrawablePushPinConverter));
            Check.IsNotNull(issuesHostObject, nameof(issuesHostObject));

            _pushPinCoordinator = pushPinCoordinator;
            _pushPinDrawer = pushPinDrawer;
            _customViewManager = customViewManager;
            _visibleToDrawablePushPinConverter = visibleToDrawablePushPinConverter;
            _issuesHostObject = issuesHostObject;
        }

      
        /// <summary>
        /// Translates pushppins from the active view of the given <paramref name="document"/> (whether 2D or 3D) to drawables and draws them.
        /// </summary>
        /// <param name="document">The document for which to draw push pins.</param>
        /// <exception cref="ArgumentNullException"><paramref name="document"/></exception>
        public void DrawPushPinsOnActiveView(IDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var view = document.ActiveView;
            var visiblePushPins = view.Name == _customViewManager.GetCustomIssuesViewName(document) ? 
                _pushPinCoordinator.GetAllVisible3DPushPins() : 
                _pushPinCoordinator.GetVisiblePushPinsForView(view);

            var drawablePushPins = _visibleToDrawablePushPinConverter
                .Convert(view, visiblePushPins);

            _pushPinDrawer.Draw(document, drawablePushPins);

            var hasVisiblePushPins = drawablePushPins.DrawablePushPins.Any();

            var hasAnyApproximatePushPins = drawablePushPins.DrawablePushPins.Any(x => !x.IsAccurate);
            
            _issuesHostObject.PushpinDrawingComplete(hasVisiblePushPins, !hasAnyApproximatePushPins);
        }

        /// <summary>
        /// Clears any drawn push pins on the active view.
        /// </summary>
        /// <param name="document">The document for which to remove drawn push pins.</param>
        public void ClearPushPins(IDocument document)
        {
            if (document == null)
            {
                return;
            }

            _pushPinDrawer.Reset(document);
            _issuesHostObject.PushpinDrawingComplete(false, false);
        }
    }
}
