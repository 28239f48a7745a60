/*
 * Tracks two lists of push pin ids, added and removed; each list can be replaced as a whole or
 * extended one id at a time, and Any reports whether either list holds an id.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    public class VisiblePushPinsChangeSummary
    {
        private readonly List<System.Guid> _addedPushPins = new List<System.Guid>();

        /// <summary>
        /// Exposes the live backing list, so edits by callers change the summary.
        /// </summary>
        public IList<System.Guid> AddedPushPins => _addedPushPins;

        private readonly List<System.Guid> _removedPushPins = new List<System.Guid>();

        public IList<System.Guid> RemovedPushPins => _removedPushPins;

        public void SetAddedPushPins(IList<System.Guid> pushPinIds)
        {
            // Clearing first makes this a replace rather than an append; duplicate ids are kept.
            _addedPushPins.Clear();
            _addedPushPins.AddRange(pushPinIds);
        }

        public void AppendAddedPushPin(System.Guid pushPinId)
        {
            _addedPushPins.Add(pushPinId);
        }

        public void SetRemovedPushPins(IList<System.Guid> pushPinIds)
        {
            _removedPushPins.Clear();
            _removedPushPins.AddRange(pushPinIds);
        }

        public void AppendRemovedPushPin(System.Guid pushPinId)
        {
            _removedPushPins.Add(pushPinId);
        }

        public bool Any() => AddedPushPins.Any() || RemovedPushPins.Any();
    }
}
