namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
    using Autodesk.Bim360.Revit.Issues.Shared;
    using Autodesk.Bim360.RevitAPI.Adapters.DB;
    using Autodesk.Extensions;
    using Autodesk.Extensions.Collections;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Responsible for orchestrating the two-way sync between in memory issue and 3D visible pushpin items
    /// </summary>
    public class PushPinCoordinator : IPushPinCoordinator
    {
        private readonly IApplicationState _state;
        private readonly ConcurrentDictionary<Guid, IPushPin> _pushPins;
        private readonly object _selectedPushPinIdLock = new object();
        private readonly IViewHelpers _viewHelpers;
        private Guid _selectedPushPinId = Guid.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="PushPinCoordinator" /> class.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="viewHelpers">See <see cref="IViewHelpers"/></param>
        public PushPinCoordinator(IApplicationState state, IViewHelpers viewHelpers)
        {
            _viewHelpers = viewHelpers;
            _state = state;
            _pushPins = new ConcurrentDictionary<Guid, IPushPin>();
        }

        /// <summary>
        /// The currently selected push pin identifier.
        /// </summary>
        public Guid SelectedPushPinId
        {
            get
            {
                // the Issue Pane can be accessed by multiple threads
                // since we have a setter and getter for a Guid here, Race condition has been considered.
                lock (_selectedPushPinIdLock)
                {
                    return _selectedPushPinId;
                }
            }
            set
            {
                lock (_selectedPushPinIdLock)
                {
                    _selectedPushPinId = value;
                }
            }
        }

        /// <summary>
        /// Adds the specified push pin object to the list of visible push pins.
        /// </summary>
        /// <param name="pushPin">The push pin.</param>
        public void AddOrUpdate(IPushPin pushPin)
        {
            //At this point, pushPins should already have been serialized and have a valid and set Guid.
            if (pushPin == null)
            {
                throw new ArgumentNullException(nameof(pushPin));
            }

            _pushPins.AddOrUpdate(pushPin.Guid, pushPin, (pushPinId, existingPushPin) => pushPin);
        }

        /// <summary>
        /// Sets all push pins and overwrite any existing ones.
        /// </summary>
        /// <param name="pushPins">The push pins.</param>
        public void SetAllPushPins(IList<IPushPin> pushPins)
        {
            _pushPins.Clear();
            pushPins.ForEach(AddOrUpdate);
        }

        /// <summary>
        /// Attempts to get a visible push pin with the specified identifier.
        /// </summary>
        /// <param name="identifier">The push pin guid.</param>
        /// <returns>A <c>VisiblePushPin</c> when it succeeds. <c>null</c> otherwise.</returns>
        public IPushPin TryGet(Guid identifier)
        {
            if (_pushPins.TryGetValue(identifier, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Tries to remove the push pin with the matching identifier.
        /// </summary>
        /// <param name="identifier">The push pin guid.</param>
        /// <returns><c>true</c> if the push pin was successfully removed; <c>false</c> otherwise.</returns>
        public bool TryRemove(Guid identifier)
        {
            return _pushPins.TryRemove(identifier, out _);
        }

        /// <summary>
        /// Resets the state 
        /// </summary>
        public void Reset()
        {
            _pushPins.Clear();
            SelectedPushPinId = Guid.Empty;
        }

        /// <summary>
        /// Gets all the 3D pushpins snapshot and their selected state at the time when this method is invoked from the main UI thread.
        /// </summary>
        /// <returns>
        /// See <see cref="VisiblePushPinsSnapshot"/>.
        /// </returns>
        /// <remarks>
        /// Can be invoked from non-main UI.
        /// </remarks>
        public VisiblePushPinsSnapshot GetAllVisible3DPushPins()
        {
            if (_state.PushPinsHidden || _state.IssuesPaneHidden)
            {
                return new VisiblePushPinsSnapshot(
                    new List<IPushPin>(),
                    Guid.Empty);
            }

            var pushPinsSnapshot = _pushPins.Values.ToList();

            var issues = pushPinsSnapshot.Where(x => x.Is3D).ToList();

            var pushPin = GetSelectedPushPinFromSnapshot(issues);

            return new VisiblePushPinsSnapshot(
                issues,
                pushPin?.Guid ?? Guid.Empty);
        }

        /// <summary>
        /// Gets all the pushpins snapshot and their selected state at the time when this method is invoked from the main UI thread.
        /// </summary>
        /// <param name="view">The active view.</param>
        /// <returns>
        /// See <see cref="VisiblePushPinsSnapshot"/>.
        /// </returns>
        /// <remarks>
        /// Can be invoked from non-main UI.
        /// </remarks>
        public VisiblePushPinsSnapshot GetVisiblePushPinsForView(IView view)
        {
            if (_state.PushPinsHidden || _state.IssuesPaneHidden || view == null)
            {
                return new VisiblePushPinsSnapshot(
                    new List<IPushPin>(),
                    Guid.Empty);
            }

            var pushPinsSnapshot = _pushPins.Values.ToList();

            var issuesOnView = pushPinsSnapshot.Where(x =>
            {
                if (x.ViewableId == null)
                {
                    return !string.IsNullOrWhiteSpace(x.ViewName) && _viewHelpers.GetRevitViewNameForCloudViewableName(x.ViewName) == view.Name;
                }

                return x.ViewableId == view.UniqueId;
            }).ToList();

            var pushPin = GetSelectedPushPinFromSnapshot(issuesOnView);

            return new VisiblePushPinsSnapshot(
                issuesOnView,
                pushPin?.Guid ?? Guid.Empty);
        }

        private IPushPin GetSelectedPushPinFromSnapshot(List<IPushPin> pushPinsSnapshot)
        {
            var selectedPushPinSnapshotId = SelectedPushPinId;

            return pushPinsSnapshot.Find(x => x.Guid == selectedPushPinSnapshotId);
        }
    }
}
