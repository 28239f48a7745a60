/*
 * Handles a push-pin click as a Revit external event. It maps the click point from window
 * coordinates into model space, builds a segment along the view direction, and tests it against
 * the bounding box of each visible pin's drawing server. The request carries the click point and a
 * callback, and the callback runs only when at least one pin is hit, receiving the hits keyed by
 * Guid string. The drawer must already hold a server for every visible pin, because that server's
 * bounding box is read without a null check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPinHitTest
{
    [ExcludeFromCodeCoverage]
    public class PushPinHitTestHandler : BaseExternalEventHandler, IRequestHandler
    {
        private PushPinHitTestRequest _request;
        private readonly IPushPinDrawer _pushPinDrawer;
        private readonly IPushPinMap _pushPinMap;
        private readonly IViewHelpers _viewHelpers;
        private readonly IGeometryCalculations _geometryCalculations;

        public PushPinHitTestHandler(ExternalEventHandler instance, IPushPinDrawer pushPinDrawer,
            IPushPinMap pushPinMap,
            IViewHelpers viewHelpers,
            PushPinHitTestRequest request, IGeometryCalculations geometryCalculations) : base(instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            // Binding this handler to the external event makes raising the event call Execute
            // here.
            instance.SetHandler(this);
            _pushPinDrawer = pushPinDrawer;
            _pushPinMap = pushPinMap;
            _viewHelpers = viewHelpers;
            _geometryCalculations = geometryCalculations;
            _request = request;
        }

        public override void Execute(IUIApplication uiApplication)
        {
            var riaServerIds = GetHitServers(uiApplication);
            // When nothing is hit, the callback is not called at all.
            if (riaServerIds.Count > 0)
            {
                _request?.Callback?.Invoke(riaServerIds);
            }
        }

        protected virtual Dictionary<string, IPushPinDrawingServer> GetHitServers(IUIApplication uiApplication)
        {
            // Get the click point in window coordinates
            var windowCoords = _request.Point;
            var uiDocument = uiApplication.ActiveUIDocument;
            var doc = uiDocument.Document;
            var activeView = doc.ActiveView;
            var uiView = _viewHelpers.GetActiveUiView(uiDocument);
            var windowView = uiView.GetWindowRectangle();
            // The click's fractional position across the view window, with x measured from the
            // left edge and y from the bottom. For example, left 100, right 500 and a click at x
            // 300 give 0.5.
            var xRatio = (double)(windowCoords.X - windowView.Left) / (windowView.Right - windowView.Left);
            var yRatio = (double)(windowCoords.Y - windowView.Bottom) / (windowView.Top - windowView.Bottom);

            // Get model coordinates from window coordinates
            var corners = uiView.GetZoomCorners();
            var corner0 = corners[0];
            var corner1 = corners[1];
            // The diagonal between the two zoom corners spans the visible area in model space.
            var viewDiff = corner1.Subtract(corner0);
            var viewBoundingBox = activeView.get_BoundingBox(activeView);
            // Projecting the diagonal onto the view's X and Y basis gives the visible width and
            // height vectors. Scaled by the ratios and added to corner0, they give the clicked
            // model point.
            var viewXComponent = viewBoundingBox.Transform.BasisX.Multiply(viewBoundingBox.Transform.BasisX.DotProduct(viewDiff));
            var viewYComponent = viewBoundingBox.Transform.BasisY.Multiply(viewBoundingBox.Transform.BasisY.DotProduct(viewDiff));
            var rayStart = corner0.Add(viewXComponent.Multiply(xRatio)).Add(viewYComponent.Multiply(yRatio));

            // Create a ray for hit testing
            var rayLength = viewBoundingBox.Min.DistanceTo(viewBoundingBox.Max);
            var viewDirection = activeView.ViewDirection;

            var distinctPushPins = _pushPinMap.GetVisiblePushPins(false).ToList();

            var hits = new Dictionary<string, IPushPinDrawingServer>();

            if (distinctPushPins != null && distinctPushPins.Count > 0)
            {
                // The segment runs from 10 units along the view direction to rayLength units
                // against it, passing through the clicked point.
                IXYZ rayEndForComparisonWithMax = rayStart.Add(viewDirection.Normalize().Multiply(10));
                IXYZ rayEndForComparisonWithMin = rayStart.Add(viewDirection.Negate().Normalize().Multiply(rayLength));

                foreach (var pushPin in distinctPushPins)
                {
                    var id = pushPin.Guid;
                    var pushPinDrawer = _pushPinDrawer.GetServer(pushPin.Guid);
                    // A null view is passed, so the server computes its bounding box without a
                    // specific view.
                    var outline = pushPinDrawer.GetBoundingBox(null);
                    var hit = _geometryCalculations.IsHit(outline.MinimumPoint, outline.MaximumPoint, rayEndForComparisonWithMax,
                        rayEndForComparisonWithMin);
                    if (hit)
                    {
                        // Hits are keyed by the pin's Guid string. A repeated Guid in the visible
                        // list would make Add throw.
                        hits.Add(id.ToString(), pushPinDrawer);
                    }
                }
            }

            return hits;
        }
    }
}
