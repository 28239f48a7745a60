namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
    using Autodesk.Bim360.Revit.Issues.Shared;
    using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
    using Autodesk.Bim360.RevitAPI.Adapters.DB;
    using Autodesk.Bim360.RevitAPI.Adapters.Factories;
    using Autodesk.Extensions;
    using System.Collections.Generic;

    /// <summary>
    /// This class is responsible for calculating the positions of push pins on views based on the available information.
    /// </summary>
    public class PushPinToDrawOnView2DCalculator : IPushPinToDrawOnView2DCalculator
    {
        /// <summary>
        /// See <see cref="IPushPin2DAccPositionProvider" />.
        /// </summary>
        private readonly IPushPin2DAccPositionProvider _pushPin2DAccPositionProvider;

        /// <summary>
        /// Proxy for calculating the 2D viewable push pins.
        /// </summary>
        private readonly ITwoDimensionalViewablePushPinCalculator _twoDimensionalViewablePushPinCalculatorProxy;

        /// <summary>
        /// See <see cref="IXYZFactory" />
        /// </summary>
        private readonly IXYZFactory _xyzFactory;

        /// <summary>
        /// This value represents the ratio between the Width and Height of any paper size
        /// for a document that uses the ANSI-A orientation
        /// </summary>
        private const double AnsiAPageRatio = 11.0 / 8.5;


        /// <summary>
        /// Initializes a new instance of the <see cref="PushPinToDrawOnView2DCalculator" /> class.
        /// </summary>
        /// <param name="pushPin2DAccPositionProvider">The push pin provider.</param>
        /// <param name="twoDimensionalViewablePushPinCalculatorProxy">The two dimensional viewable push pin calculator proxy.</param>
        /// <param name="xyzFactory">See <see cref="IXYZFactory"/></param>
        public PushPinToDrawOnView2DCalculator(
            IPushPin2DAccPositionProvider pushPin2DAccPositionProvider,
            ITwoDimensionalViewablePushPinCalculator twoDimensionalViewablePushPinCalculatorProxy,
            IXYZFactory xyzFactory)
        {
            Check.IsNotNull(pushPin2DAccPositionProvider, nameof(pushPin2DAccPositionProvider));
            Check.IsNotNull(twoDimensionalViewablePushPinCalculatorProxy, nameof(twoDimensionalViewablePushPinCalculatorProxy));
            Check.IsNotNull(xyzFactory, nameof(xyzFactory));


            _pushPin2DAccPositionProvider = pushPin2DAccPositionProvider;
            _twoDimensionalViewablePushPinCalculatorProxy = twoDimensionalViewablePushPinCalculatorProxy;
            _xyzFactory = xyzFactory;
        }

        /// <summary>
        /// Calculates the accurate Revit pushpin co-ordinates on a 2D view.
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="viewTransforms">The view's transforms as returned by the 2D viewable job.</param>
        /// <param name="pushPinsOnView">The push pins on the view</param>
        /// <returns>
        /// Returns a collection of <see cref="PushPinToDrawOnView" /> instances
        /// </returns>
        public IList<PushPinToDrawOnView> CalculateAccurateRevitPushPinsOn2DView(
            IView view,
            TwoDimensionalViewableTransforms viewTransforms,
            IList<IPushPin> pushPinsOnView)
        {
            Check.IsNotNull(view, nameof(view));
            Check.IsNotNull(viewTransforms, nameof(viewTransforms));
            Check.IsNotNull(pushPinsOnView, nameof(pushPinsOnView));


            var pushPinsToDrawOnView = new List<PushPinToDrawOnView>();

            foreach (var visiblePushPin in pushPinsOnView)
            {
                if (_pushPin2DAccPositionProvider.TryGetCachedPosition(visiblePushPin.Guid, out var issuePosition))
                {
                    var placementTransform = issuePosition.PlacementTransform;

                    var transformPositionX = placementTransform[4];
                    var transformPositionY = placementTransform[5];

                    var revitPushPinPosition = _twoDimensionalViewablePushPinCalculatorProxy.CalculateRevitPushPinCoordinate(viewTransforms, new double[]
                    {
                        transformPositionX,
                        transformPositionY
                    });

                    var revitPushPinPositionXYZ =
                        _xyzFactory.Create(revitPushPinPosition[0], revitPushPinPosition[1], revitPushPinPosition[2]);

                    pushPinsToDrawOnView.Add(new PushPinToDrawOnView(visiblePushPin, revitPushPinPositionXYZ));
                }
            }

            return pushPinsToDrawOnView;
        }

        /// <summary>
        /// Calculates the accurate Revit pushpin co-ordinates on a drawing sheet.
        /// </summary>
        /// <param name="view">The sheet that must be drawn</param>
        /// <param name="pushPinsOnView">The push pins on the view</param>
        /// <returns>
        /// Returns a collection of <see cref="PushPinToDrawOnView" /> instances
        /// </returns>
        public IList<PushPinToDrawOnView> CalculateAccurateRevitPushPinsOnDrawingSheet(
            IViewSheet view,
            IList<IPushPin> pushPinsOnView)
        {
            return CalculatePushPinsUsingViewOutline(view, pushPinsOnView, true);
        }

        /// <summary>
        /// Calculates the approximate Revit pushpin co-ordinates on a 2D view.
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="pushPinsOnView">The push pins on the view</param>
        /// <returns>
        /// Returns a collection of <see cref="PushPinToDrawOnView" /> instances
        /// </returns>
        public IList<PushPinToDrawOnView> CalculateApproximateRevitPushPinsOn2DView(
            IView view,
            IList<IPushPin> pushPinsOnView)
        {
            return CalculatePushPinsUsingViewOutline(view, pushPinsOnView, false);
        }

        /// <summary>
        /// Calculates the push pins using view outline.
        /// </summary>
        public List<PushPinToDrawOnView> CalculatePushPinsUsingViewOutline(IView view,
            IList<IPushPin> pushPinsOnView, bool isDrawingSheet)
        {
            Check.IsNotNull(view, nameof(view));
            Check.IsNotNull(pushPinsOnView, nameof(pushPinsOnView));
            if (view.Is3D())
            {
                throw new System.ArgumentException("View must be 2D", nameof(view));
            }


            var viewTransform = view.get_BoundingBox(view).Transform;

            var viewOutline2d = view.Outline;
            var viewOutlineMinU = viewOutline2d.Min.U;
            var viewOutlineMaxU = viewOutline2d.Max.U;
            var viewOutlineMinV = viewOutline2d.Min.V;
            var viewOutlineMaxV = viewOutline2d.Max.V;

            var pushPinsToDrawOnView = new List<PushPinToDrawOnView>();

            foreach (var visiblePushPin in pushPinsOnView)
            {
                if (_pushPin2DAccPositionProvider.TryGetCachedPosition(visiblePushPin.Guid, out var issuePosition))
                {
                    var placementTransform = issuePosition.PlacementTransform;

                    var pinUnitValueX = placementTransform[4];
                    var pinUnitValueY = placementTransform[5];

                    double xUV, yUV;
                    if (!isDrawingSheet)
                    {
                        var viewPosition = CalculateUv2DViewPosition(viewOutlineMinU, viewOutlineMaxU, viewOutlineMinV,
                            viewOutlineMaxV, pinUnitValueX, pinUnitValueY);
                        xUV = viewPosition.Item1;
                        yUV = viewPosition.Item2;
                    }
                    else
                    {
                        var sheetPosition = CalculateUvSheetPosition(viewOutlineMinU, viewOutlineMaxU, viewOutlineMaxV,
                            pinUnitValueX, pinUnitValueY);
                        xUV = sheetPosition.Item1;
                        yUV = sheetPosition.Item2;
                    }

                    var xWorld = xUV * view.Scale;
                    var yWorld = yUV * view.Scale;

                    var approximateRevitPushPinPositionXyz = view.Origin.Add(viewTransform.BasisX.Multiply(xWorld).Add(viewTransform.BasisY.Multiply(yWorld)));

                    pushPinsToDrawOnView.Add(new PushPinToDrawOnView(visiblePushPin, approximateRevitPushPinPositionXyz,
                        isDrawingSheet));
                }
            }

            return pushPinsToDrawOnView;
        }

        /// <summary>
        /// Calculates the U and V position of a pin on a 2D view.
        /// </summary>
        /// <param name="viewOutlineMinU">The view Min.U</param>
        /// <param name="viewOutlineMaxU">The View Max.U.</param>
        /// <param name="viewOutlineMinV">The View Min.V</param>
        /// <param name="viewOutlineMaxV">The View Max.V.</param>
        /// <param name="pinUnitValueX">The fraction between 0 and 1 that represents the pixel on the x-axis relative to
        /// the size of the view.</param>
        /// <param name="pinUnitValueY">The fraction between 0 and 1 that represents the pixel on the y-axis relative to
        /// the size of the view.</param>
        /// <returns>
        /// Returns a tuple with the U and V values of the given Pin Unit Values in the View.
        /// </returns>
        public (double, double) CalculateUv2DViewPosition(
            double viewOutlineMinU,
            double viewOutlineMaxU,
            double viewOutlineMinV,
            double viewOutlineMaxV,
            double pinUnitValueX,
            double pinUnitValueY)
        {
            double xUV, yUV;

            var viewWidthU = viewOutlineMaxU - viewOutlineMinU;
            var viewHeightV = viewOutlineMaxV - viewOutlineMinV;

            var halfViewWidthU = 0.5 * (viewOutlineMinU + viewOutlineMaxU);
            var halfViewHeightV = 0.5 * (viewOutlineMinV + viewOutlineMaxV);

            if (viewWidthU >= viewHeightV)
            {
                var viewScaleU = viewWidthU / 1.0;

                xUV = halfViewWidthU + (pinUnitValueX - 0.5) * viewScaleU;
                yUV = halfViewHeightV - (pinUnitValueY - 0.38636363636363635) * viewScaleU;
            }
            else
            {
                var viewScaleU = viewHeightV / AnsiAPageRatio;

                xUV = halfViewWidthU + (pinUnitValueX - 0.5) * viewScaleU;
                yUV = halfViewHeightV - (pinUnitValueY - 0.6470588235294118) * viewScaleU;
            }

            return (xUV, yUV);
        }

        /// <summary>
        /// Calculates the U and V position of a pin on a drawing sheet.
        /// </summary>
        /// <param name="viewOutlineMinU">The view Min.U</param>
        /// <param name="viewOutlineMaxU">The View Max.U.</param>
        /// <param name="viewOutlineMaxV">The View Max.V.</param>
        /// <param name="pinUnitValueX">The fraction between 0 and 1 that represents the pixel on the x-axis relative to
        /// the size of the view.</param>
        /// <param name="pinUnitValueY">The fraction between 0 and 1 that represents the pixel on the y-axis relative to
        /// the size of the view.</param>
        /// <returns>
        /// Returns a tuple with the U and V values of the given Pin Unit Values in the View.
        /// </returns>
        public (double, double) CalculateUvSheetPosition(
            double viewOutlineMinU,
            double viewOutlineMaxU,
            double viewOutlineMaxV,
            double pinUnitValueX,
            double pinUnitValueY)
        {
            double xUV, yUV;
            var viewWidthU = viewOutlineMaxU - viewOutlineMinU;
            var viewScaleU = viewWidthU / 1.0;

            xUV = viewOutlineMinU + pinUnitValueX * viewScaleU;
            yUV = viewOutlineMaxV - pinUnitValueY * viewScaleU;


            return (xUV, yUV);
        }
    }
}
