using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Views;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing;
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.AddPushPin
{
    /// <summary>
    /// Handles a <see cref="AddPushPinRequest"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AddPushPinHandler : BaseRequestHandler
    {
        private readonly IPushPinViewController _pushPinViewController;
        private readonly IGeometryFactory _geometryFactory;
        private readonly AddPushPinRequest _request;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddPushPinHandler"/> class.
        /// </summary>
        /// <param name="pushPinViewController">The push pin view controller.</param>
        /// <param name="request">The event request.</param>
        /// <param name="geometryFactory">The geometry factory.</param>
        /// <exception cref="ArgumentNullException"><paramref name="pushPinViewController" /> is <see langword="null" />.</exception>
        public AddPushPinHandler(IPushPinViewController pushPinViewController, AddPushPinRequest request, IGeometryFactory geometryFactory)
        {
            _pushPinViewController = pushPinViewController ?? throw new ArgumentNullException(nameof(pushPinViewController));
            _geometryFactory = geometryFactory;
            _request = request;
        }

        /// <inheritdoc/>
        public override void Execute(IUIApplication app)
        {
            if (_request == null)
                return;

            var pushPinData = _request.Data;
            if (pushPinData == null)
                return;

            var doc = app?.ActiveUIDocument?.Document;
            if (doc == null)
                return;

            PushPin pushPin = new PushPin(pushPinData, _geometryFactory, doc);
            _pushPinViewController.AddPushPin(pushPin);
        }
    }

}
