using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.Views;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.TogglePushpins
{
    /// <summary>
    /// A request handler for a <see cref="TogglePushPinsRequest"/> .
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TogglePushPinsHandler : BaseRequestHandler
    {
        private readonly TogglePushPinsRequest _request;
        private readonly IApplicationState _applicationState;
        private readonly IPushPinViewController _pushPinViewController;

        /// <summary>
        /// Initializes a new instance of the <see cref="TogglePushPinsHandler"/> class.
        /// </summary>
        /// <param name="request">The <see cref="TogglePushPinsRequest"/>.</param>
        /// <param name="applicationState">An <see cref="IApplicationState"/> storing state across the plugin.</param>
        /// <param name="pushPinViewController">An <see cref="IPushPinViewController"/> that controls <see cref="IPushPin"/>s on an <see cref="IView"/>.</param>
        public TogglePushPinsHandler(TogglePushPinsRequest request, IApplicationState applicationState, IPushPinViewController pushPinViewController)
        {
            _applicationState = applicationState ?? throw new ArgumentNullException(nameof(applicationState));
            _pushPinViewController = pushPinViewController ?? throw new ArgumentNullException(nameof(pushPinViewController));
            _request = request ?? throw new ArgumentNullException(nameof(request));
        }

        /// <inheritdoc />
        public override void Execute(IUIApplication app)
        {
            _applicationState.PushPinsHidden = !_request.Visible;

            _pushPinViewController.DrawPushPins();
        }
    }
}
