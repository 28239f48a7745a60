/*
 * Turns a snapshot of drawable push pins into temporary-graphics controls on the document's active
 * view, and maps each control index the manager returns to the pin's Guid. Every Draw first clears
 * what the previous call drew, so each call replaces the whole set. The selected pin gets its own
 * bitmap. The manager used for the last draw is kept so Reset can remove those controls, and
 * GetPushPinOnView reads the map back when a control is clicked.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.TemporaryGraphics
{
    /// <summary>
    /// Draws push pins as in-canvas controls of the host's temporary graphics, one control per push pin,
    /// and remembers which push pin each control shows so that a click can be traced back to it.
    /// </summary>
    public class PushPinTemporaryGraphicsDrawer : IPushPinDrawer
    {
        private const string TemporaryGraphicsDir = "TemporaryGraphics";
        private const string PushPinBitmapName = "PushPin.bmp";
        private const string SelectedPushPinBitmapName = "PushPinSelected.bmp";

        private readonly IAdapterFactory _adapterFactory;
        /// <summary>
        /// Keyed by the index AddControl returns, so a click that reports that index resolves to
        /// the pin; Reset empties it.
        /// </summary>
        private readonly ConcurrentDictionary<int, Guid> _pushPinsByControlIndex = new ConcurrentDictionary<int, Guid>();
        private ITemporaryGraphicsManager _manager;

        public PushPinTemporaryGraphicsDrawer(IAdapterFactory adapterFactory)
        {
            Check.IsNotNull(adapterFactory, nameof(adapterFactory));
            _adapterFactory = adapterFactory;
        }

        public void Draw(IDocument document, DrawablePushPinsSnapshot drawablePushPinsSnapshot)
        {
            Check.IsNotNull(document, nameof(document));
            Check.IsNotNull(drawablePushPinsSnapshot, nameof(drawablePushPinsSnapshot));

            Reset(document);

            var view = document.ActiveView;
            if (view == null)
            {
                return;
            }

            // Set only once a view exists; with no active view the reset leaves it null and
            // nothing is drawn.
            _manager = _adapterFactory.TemporaryGraphics.GetManager(document);
            foreach (var drawable in drawablePushPinsSnapshot.DrawablePushPins)
            {
                // Pins whose Guid equals the snapshot's selected id get the selected bitmap, and
                // all others get the plain one.
                var bitmapName = drawable.PushPin.Guid == drawablePushPinsSnapshot.SelectedDrawablePushPinId
                    ? SelectedPushPinBitmapName
                    : PushPinBitmapName;
                var control = _adapterFactory.TemporaryGraphics.CreateInCanvasControlData(GetBitmapPath(bitmapName), drawable.PositionOnView);
                _pushPinsByControlIndex[_manager.AddControl(control, view.Id)] = drawable.PushPin.Guid;
            }
        }

        public void Reset(IDocument document)
        {
            // The document argument is not used; removal goes through the manager kept from the
            // last Draw.
            if (_manager == null)
            {
                return;
            }

            foreach (var index in _pushPinsByControlIndex.Keys)
            {
                _manager.RemoveControl(index);
            }

            _pushPinsByControlIndex.Clear();
            _manager = null;
        }

        public Guid GetPushPinOnView(int index) =>
            _pushPinsByControlIndex.TryGetValue(index, out var pushPinId) ? pushPinId : Guid.Empty;

        private string GetBitmapPath(string bitmapName) =>
            Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location)!, TemporaryGraphicsDir, bitmapName);
    }
}
