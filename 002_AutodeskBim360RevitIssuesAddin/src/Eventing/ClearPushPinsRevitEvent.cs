using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.Views;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    /// <summary>
    /// A <see cref="IRevitEvent"/> that will clear all <see cref="IPushPin"/>s from the view.
    /// </summary>
    internal class ClearPushPinsRevitEvent : IRevitEvent
    {
        private readonly IPushPinViewController _pushPinViewController;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearPushPinsRevitEvent"/> class.
        /// </summary>
        /// <param name="pushPinViewController">A <see cref="IPushPinViewController"/> that manages <see cref="IPushPin"/>s.</param>
        public ClearPushPinsRevitEvent(IPushPinViewController pushPinViewController)
        {
            _pushPinViewController = pushPinViewController;
        }

        /// <inheritdoc />
        public void Execute(IUIApplication app, CancellationToken ct)
        {
            var uiDocument = app.ActiveUIDocument;
            if (uiDocument != null)
                _pushPinViewController.ClearPushPins(uiDocument.Document);
        }
    }
}
