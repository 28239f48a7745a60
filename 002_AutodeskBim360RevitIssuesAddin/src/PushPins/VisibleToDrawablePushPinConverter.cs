using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.Caching;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    public class VisibleToDrawablePushPinConverter : IVisibleToDrawablePushPinConverter
    {
        private readonly IPushPinToDrawOnView2DCalculator _pushPinToDrawOnView2DCalculator;
        private readonly ITwoDimensionalViewableTransformsCache _twoDimensionalViewableTransformsCache;
        private readonly IUnreliableDocsDataLookup _unreliableDocsDataLookup;
        private readonly IAdapterFactory _adapterFactory;

        public VisibleToDrawablePushPinConverter(
            IPushPinToDrawOnView2DCalculator pushPinToDrawOnView2DCalculator,
            ITwoDimensionalViewableTransformsCache twoDimensionalViewableTransformsCache,
            IUnreliableDocsDataLookup unreliableDocsDataLookup,
            IAdapterFactory adapterFactory)
        {
            Check.IsNotNull(pushPinToDrawOnView2DCalculator, nameof(pushPinToDrawOnView2DCalculator));
            Check.IsNotNull(twoDimensionalViewableTransformsCache, nameof(twoDimensionalViewableTransformsCache));
            Check.IsNotNull(unreliableDocsDataLookup, nameof(unreliableDocsDataLookup));
            Check.IsNotNull(adapterFactory, nameof(adapterFactory));

            _pushPinToDrawOnView2DCalculator = pushPinToDrawOnView2DCalculator;
            _twoDimensionalViewableTransformsCache = twoDimensionalViewableTransformsCache;
            _unreliableDocsDataLookup = unreliableDocsDataLookup;
            _adapterFactory = adapterFactory;
        }

        public DrawablePushPinsSnapshot Convert(IView view, VisiblePushPinsSnapshot visiblePushPinsSnapshot)
        {
            Check.IsNotNull(view, nameof(view));
            Check.IsNotNull(visiblePushPinsSnapshot, nameof(visiblePushPinsSnapshot));

            if (!visiblePushPinsSnapshot.VisiblePushPins.Any())
            {
                return new DrawablePushPinsSnapshot(new List<PushPinToDrawOnView>(), Guid.Empty);
            }

            var visiblePushPins = visiblePushPinsSnapshot.VisiblePushPins.ToList();

            IList<PushPinToDrawOnView> pushPinsWithCoordinates;

            if (view.Is3D())
            {
                pushPinsWithCoordinates = CreateDrawablePushPinsOn3DView(visiblePushPins);
            }
            else if (view is IViewSheet viewSheet)
            {
                pushPinsWithCoordinates =
                    _pushPinToDrawOnView2DCalculator.CalculateAccurateRevitPushPinsOnDrawingSheet(viewSheet, visiblePushPins);
            }
            else
            {
                // View isn't a drawing sheet and isn't a 3D view, meaning a regular 2D view.
                // We need extra information about this Revit document's relative position to the
                // ACC backend coordinates to find an accurate push pin position.
                // We therefore go async to get this data.
                // We then want a guarantee that all push pins that now become visible in the same view, should
                // all be drawn at once - it cannot be 100% guaranteed that this is the case when the same
                // is currently happening asynchronously for other push pins.
                // This is resolved by having a queue of push pin drawing jobs, all referring
                // to the same view.
                // We therefore need this method to be sync, as we want to ensure that the logic associated with
                // drawing push pins is serialized.
                // This is ensured by having our [usercontrol] associated with the view call into us directly
                // synchronously.
                pushPinsWithCoordinates = Task.Run(async () =>
                {
                    var pins = await ConvertUsingTransformDataAsync(view, visiblePushPins).ConfigureAwait(false);
                    return pins;
                }).Result;
            }

            return new DrawablePushPinsSnapshot(pushPinsWithCoordinates, visiblePushPinsSnapshot.SelectedVisiblePushPinId);
        }

        private async Task<IList<PushPinToDrawOnView>> ConvertUsingTransformDataAsync(
            IView view, IList<IPushPin> pushPins)
        {
            var (linkedDocGuid, documentName, accDocumentItemVersionUrn, versionNumber, factor) =
                _unreliableDocsDataLookup.GetUnreliableDocsDataForCurrentDocument();

            if (linkedDocGuid == Guid.Empty || string.IsNullOrWhiteSpace(accDocumentItemVersionUrn))
            {
                return new List<PushPinToDrawOnView>();
            }

            // Here we request the transform data based on the linked document/document item version and the relevant
            // view unique ID.
            // The transform data is fetched either from the cache (retrieving from the backend or from local temp disk
            // file storage). If not found in the cache, the transform creation data is requested via the Autodesk 
            // Docs backend server. Once the transform data is retrieved, it's sent to the transforms calculation service,
            // which also caches the transform on the disk for next time.
            var twoDimensionalViewableTransforms = await _twoDimensionalViewableTransformsCache
                .GetTwoDimensionalViewableTransforms(linkedDocGuid, accDocumentItemVersionUrn, view.UniqueId, CancellationToken.None).ConfigureAwait(false
            );

            // If no 2D transforms are found for this viewable guid, the fallback is to do a rough calculation of the pin location
            // and only warn the user if it differs slightly from the location in ACC.
            var pushPinsWithCoordinates = twoDimensionalViewableTransforms is null
                ? _pushPinToDrawOnView2DCalculator.CalculateApproximateRevitPushPinsOn2DView(view, pushPins)
                : _pushPinToDrawOnView2DCalculator.CalculateAccurateRevitPushPinsOn2DView(
                    view, twoDimensionalViewableTransforms, pushPins);

            return pushPinsWithCoordinates;
        }

        private List<PushPinToDrawOnView> CreateDrawablePushPinsOn3DView(IEnumerable<IPushPin> threeDPins)
        {
            return threeDPins.Select(
                p => new PushPinToDrawOnView(
                    p,
                    _adapterFactory.CreateXYZ(p.Data.Location[0], p.Data.Location[1], p.Data.Location[2]),
                    true)
            ).ToList();
        }
    }
}
