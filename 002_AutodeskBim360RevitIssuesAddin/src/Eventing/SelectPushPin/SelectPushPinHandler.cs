using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.Views;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.SelectPushPin
{
    /// <summary>
    /// A handler for <see cref="SelectPushPinRequest"/>s.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SelectPushPinHandler : BaseRequestHandler
    {
        private readonly IPushPinViewController _pushPinViewController;
        private readonly SelectPushPinRequest _request;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectPushPinHandler"/> class.
        /// </summary>
        /// <param name="pushPinViewController">An <see cref="IPushPinViewController"/> that controls <see cref="PushPins.IPushPin"/>s on an <see cref="IView"/>.</param>
        /// <param name="request">The <see cref="SelectPushPinRequest"/>.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="pushPinViewController"/> is null.</exception>
        public SelectPushPinHandler(IPushPinViewController pushPinViewController, SelectPushPinRequest request)
        {
            _pushPinViewController = pushPinViewController ?? throw new ArgumentNullException(nameof(pushPinViewController));
            _request = request;
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">If <see cref="IUIApplication"/> is null.</exception>
        public override void Execute(IUIApplication app)
        {
            if (app == null)
                throw new ArgumentNullException(nameof(app));

            _pushPinViewController.SelectPushPin(_request.Identifier);
        }
    }
}
