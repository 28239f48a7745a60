using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.PushPinCalculators;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.DrawPushPins
{
    /// <summary>
    /// A request handler for <see cref="DrawPushPinsRequest"/>.
    /// </summary>
    public class DrawPushPinsHandler : BaseRequestHandler
    {
        private readonly IPushPinMap _pushPinMap;
        private readonly DrawPushPinsRequest _request;
        private readonly IViewHelpers _viewHelpers;
        private readonly IAdapterFactory _adapterFactory;
        private readonly IPushPinDrawer _pushPinDrawer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawPushPinsHandler"/> class.
        /// </summary>
        /// <param name="pushPinMap">An <see cref="IPushPinMap"/> of push pins that are visible.</param>
        /// <param name="pushPinDrawer">An <see cref="IPushPinDrawer"/> that renders the <see cref="IPushPin"/>s.</param>
        /// <param name="request">The <see cref="DrawPushPinsRequest"/> that triggered this operation.</param>
        /// <param name="viewHelpers">A collection of helper methods for working with <see cref="RevitAPI.Adapters.DB.IView"></see>s.</param>
        /// <param name="adapterFactory">A factory that creates objects that implement adapter interfaces.</param>
        public DrawPushPinsHandler(IPushPinMap pushPinMap, IPushPinDrawer pushPinDrawer, DrawPushPinsRequest request, IViewHelpers viewHelpers,
            IAdapterFactory adapterFactory)
        {
            _pushPinMap = pushPinMap;
            _request = request;
            _viewHelpers = viewHelpers;
            _adapterFactory = adapterFactory;
            _pushPinDrawer = pushPinDrawer;
        }

        /// <inheritdoc />
        public override void Execute(IUIApplication app)
        {
            app = app ?? throw new ArgumentNullException(nameof(app));
            if (app.ActiveUIDocument == null)
                throw new ArgumentException("The UI application must have an active UI document.", nameof(app));

            IEnumerable<IPushPin> pushPins = _pushPinMap.GetVisiblePushPins(_request.HidePushPins);

            IEnumerable<PushPinToDrawOnView> pushPinsToDrawOnView;
            var view = app.ActiveUIDocument.ActiveView;
            if (view == null || !view.Is3D)
            {
                pushPinsToDrawOnView = Enumerable.Empty<PushPinToDrawOnView>();
            }
            else
            {
                ThreeDimPushPinCalculator threeDimPushPinCalculator = new ThreeDimPushPinCalculator(_adapterFactory);
                pushPinsToDrawOnView = pushPins.Select(p => new PushPinToDrawOnView(p, threeDimPushPinCalculator.CalculatePosition(p)));
            }

            _pushPinDrawer.Draw(app.ActiveUIDocument.Document, pushPinsToDrawOnView);

            _viewHelpers.RefreshViews(app.ActiveUIDocument);
        }
    }
}
