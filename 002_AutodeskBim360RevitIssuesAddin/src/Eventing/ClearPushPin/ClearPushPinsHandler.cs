/*
 * Clears push pins when its external event runs. The constructor registers this object with the
 * given ExternalEventHandler, which later forwards its Execute call here. If no request was
 * supplied, Execute does nothing.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Addin.Views;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ClearPushPin
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ClearPushPinsHandler : BaseExternalEventHandler, IRequestHandler
    {
        private readonly IPushPinViewController _pushPinViewController;
        private readonly ClearPushPinsRequest _request;

        public ClearPushPinsHandler(
            ExternalEventHandler instance,
            IPushPinViewController pushPinViewController,
            ClearPushPinsRequest request
        ): base(instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            _pushPinViewController = pushPinViewController;
            _request = request;

            // This registration lets the wrapped handler dispatch to this object; until it
            // happens, that handler's Execute throws InvalidOperationException.
            instance.SetHandler(this);
        }

        public override void Execute(IUIApplication app)
        {
            if (_request == null)
            {
                return;
            }

            _pushPinViewController.ClearPushPins();
        }
    }
}
