using System.Collections.Generic;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    public class VisiblePushPinsSnapshot
    {
        public VisiblePushPinsSnapshot(
            IList<IPushPin> visiblePushPins,
            System.Guid selectedPushPinId)
        {
            Check.IsNotNull(visiblePushPins, nameof(visiblePushPins));
            Check.IsNotNull(selectedPushPinId, nameof(selectedPushPinId));

            VisiblePushPins = (IReadOnlyList<IPushPin>)visiblePushPins;
            SelectedVisiblePushPinId = selectedPushPinId;
        }

        /// <summary>
        /// This list includes all the push pins belonging to an issue model that are visible
        /// on the relevant view.
        /// The view itself may not be visible, but the view templates allow for push pins to be
        /// visible even if their relevant view is not. 
        /// </summary>
        public IReadOnlyList<IPushPin> VisiblePushPins { get; }


        public System.Guid SelectedVisiblePushPinId { get; }
    }
}
