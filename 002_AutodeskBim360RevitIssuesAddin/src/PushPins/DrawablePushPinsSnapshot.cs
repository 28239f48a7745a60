using System.Collections.Generic;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    /// <summary>
    /// The push pins of a <see cref="VisiblePushPinsSnapshot"/> with their positions on the view they are drawn on.
    /// </summary>
    public class DrawablePushPinsSnapshot
    {
        public DrawablePushPinsSnapshot(IList<PushPinToDrawOnView> drawablePushPins, System.Guid selectedPushPinId)
        {
            Check.IsNotNull(drawablePushPins, nameof(drawablePushPins));

            DrawablePushPins = new List<PushPinToDrawOnView>(drawablePushPins);
            SelectedDrawablePushPinId = selectedPushPinId;
        }

        public IReadOnlyList<PushPinToDrawOnView> DrawablePushPins { get; }

        public System.Guid SelectedDrawablePushPinId { get; }
    }
}
