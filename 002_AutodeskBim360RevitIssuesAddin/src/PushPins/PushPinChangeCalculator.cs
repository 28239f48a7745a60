namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// This class is responsible for calculating the difference between two snapshots
    /// by comparing the push pins that are part of the draw on the view that correspond
    /// to the <see cref="VisiblePushPinsChangeSummary"/> to see what was updated, added and removed.
    /// </summary>
    public class PushPinChangeCalculator : IPushPinChangeCalculator
    {
        /// <summary>
        /// Gets the difference between two snapshots
        /// by comparing the push pins that are part of the draw on the view that correspond
        /// to the <see cref="VisiblePushPinsChangeSummary"/> to see what was updated, added and removed.
        /// </summary>
        /// <param name="newPushPins">The new push pins.</param>
        /// <param name="oldPushPins">The old push pins.</param>
        /// <param name="newSelectedPushPinId">The new selected push pin id.</param>
        /// <param name="oldSelectedPushPinId">The old selected push pin id.</param>
        /// <returns>
        /// result of the snapshot difference calculation in <see cref="VisiblePushPinsChangeSummary"/>.
        /// </returns>
        public VisiblePushPinsChangeSummary GetPushPinChanges(
            IList<IPushPin> newPushPins,
            IList<IPushPin> oldPushPins,
            Guid newSelectedPushPinId,
            Guid oldSelectedPushPinId)
        {
            var newPushPinKeys = newPushPins.Select(x =>
                GetPushPinChangeablePropertiesKey(x, newSelectedPushPinId));

            var oldPushPinKeys = oldPushPins.Select(x => GetPushPinChangeablePropertiesKey(x, oldSelectedPushPinId));

            var addedPushPins = newPushPins
                .Where(x => !oldPushPinKeys.Contains(GetPushPinChangeablePropertiesKey(x, newSelectedPushPinId)))
                .ToList();

            var removedPushPins = oldPushPins
                .Where(x => !newPushPinKeys.Contains(GetPushPinChangeablePropertiesKey(x, oldSelectedPushPinId)))
                .ToList();
            
            var result = new VisiblePushPinsChangeSummary();
            result.SetAddedPushPins(addedPushPins.Select(x => x.Guid).ToList());
            result.SetRemovedPushPins(removedPushPins.Select(x => x.Guid).ToList());

            return result;
        }

        /// <summary>
        /// Gets the push pin changeable properties key.
        /// </summary>
        private string GetPushPinChangeablePropertiesKey(IPushPin pushPin, Guid selectedIssueId)
        {
            return string.Concat(
                new List<string>()
                    {
                        pushPin.Guid.ToString(
                            "D",
                            CultureInfo.InvariantCulture),
                        pushPin.Data.Color,
                        (pushPin.Guid == selectedIssueId)
                        .ToString(CultureInfo.InvariantCulture)
                    });
        }
    }
}
