/*
 * Tracks the state of a fixed set of circuit breakers by subscribing to each config's open,
 * half-open and reset events, and re-raises each change with a snapshot of that circuit's state.
 * Every config starts Closed with no openings. Each handler replaces the circuit's entry and
 * computes any aggregate flag under one lock, then raises its own event outside the lock inside a
 * logging scope. Dispose detaches the handlers from every config.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http.CircuitBreaker
{
    public sealed class CircuitBreakerObserver : ICircuitBreakerObserver
    {
        private readonly ILogger<CircuitBreakerObserver> _logger;
        private readonly ITime _time;
        private readonly object _sync = new object();

        /// <summary>
        /// Keys are added in the constructor; the handlers replace the value stored for the config
        /// that raised the event.
        /// </summary>
        private readonly Dictionary<ICircuitBreakerConfig, CircuitBreakerObservedState> _breakers;

        public CircuitBreakerObserver(ITime time, params ICircuitBreakerConfig[] configs) : this(time, null, configs)
        {
        }

        public CircuitBreakerObserver(ITime time, ILogger<CircuitBreakerObserver> logger, params ICircuitBreakerConfig[] configs) : this(time, logger, (IEnumerable<ICircuitBreakerConfig>)configs)
        {
        }

        public CircuitBreakerObserver(ITime time, IEnumerable<ICircuitBreakerConfig> configs) : this(time, null, configs)
        {
        }
        public CircuitBreakerObserver(ITime time, ILogger<CircuitBreakerObserver> logger, IEnumerable<ICircuitBreakerConfig> configs)
        {
            Check.IsNotNull(configs, nameof(configs));

            Check.IsNotNull(time, nameof(time));

            _logger = logger;
            _time = time;

            _breakers = new Dictionary<ICircuitBreakerConfig, CircuitBreakerObservedState>();

            foreach (var config in configs)
            {
                // A config listed twice gets two subscriptions, so each of its events runs a
                // handler twice and a single opening adds 2 to its count.
                config.BreakerOpened += ConfigOnBreakerOpened;
                config.BreakerOpenedHalfway += ConfigOnBreakerOpenedHalfway;
                config.BreakerReset += ConfigBreakerReset;

                _breakers[config] = new CircuitBreakerObservedState(CircuitBreakerState.Closed, 0, null);
            }
        }

        private bool _disposed;

        public void Dispose()
        {
            if (_disposed)
                return;     //ignore if already disposed

            // Set before detaching so that a second call returns early; the properties still
            // report the last states, which no event updates any more.
            _disposed = true;

            foreach (var kvp in _breakers)
            {
                kvp.Key.BreakerReset -= ConfigBreakerReset;
                kvp.Key.BreakerOpenedHalfway -= ConfigOnBreakerOpenedHalfway;
                kvp.Key.BreakerOpened -= ConfigOnBreakerOpened;
            }
        }

        public event EventHandler<CircuitBreakSnapshotEventArgs> BreakerOpened;
        public event EventHandler<CircuitHalfOpenSnapshotEventArgs> BreakerOpenedHalfway;
        public event EventHandler<CircuitResetSnapshotEventArgs> BreakerReset;

        /// <summary>
        /// Are all breakers observed by this observer in the Closed state
        /// </summary>
        public bool AllClosed
        {
            get
            {
                lock (_sync)
                    return AllClosedNoLock;
            }
        }

        /// <summary>
        /// The caller must hold _sync. With no configs observed, All returns true.
        /// </summary>
        private bool AllClosedNoLock
        {
            get { return _breakers.Values.All(x => x.CircuitState == CircuitBreakerState.Closed); }
        }

        /// <summary>
        /// Are all breakers observed by this observer in a state where we should let traffic through (Closed or Half-Open)
        /// </summary>
        public bool AllAllowingTraffic
        {
            get
            {
                lock (_sync)
                    return AllAllowingTrafficNoLock;
            }
        }
        private bool AllAllowingTrafficNoLock
        {
            get { return _breakers.Values.All(x => x.CircuitState == CircuitBreakerState.Closed || x.CircuitState == CircuitBreakerState.HalfOpen); }
        }

        /// <summary>
        /// Snapshot of all currently observed breaker states
        /// </summary>
        public IReadOnlyDictionary<ICircuitBreakerConfig, CircuitBreakerObservedState> Snapshot
        {
            get
            {
                // Copies the dictionary under the lock, so later events never change a snapshot
                // that was already returned.
                lock (_sync)
                    return new ReadOnlyDictionary<ICircuitBreakerConfig, CircuitBreakerObservedState>(new Dictionary<ICircuitBreakerConfig, CircuitBreakerObservedState>(_breakers));
            }
        }

        private void ConfigOnBreakerOpened(object sender, CircuitBreakEventArgs args)
        {
            // CircuitBreakerConfig raises its events with itself as sender, so the cast yields the
            // dictionary key; a config that was never passed in would make the lookup below throw.
            var config = (ICircuitBreakerConfig)sender;

            CircuitBreakerObservedState observedState;

            lock (_sync)
            {
                // Keeps the first opening time across reopenings, because half-open carries it
                // forward and only reset clears it. Example: the circuit opens at t=0s, goes
                // half-open at t=10s, then a trial call fails and it reopens; OpenedAt stays t=0s
                // and OpenCount goes from 1 to 2.
                var openedAt = _breakers[config].OpenedAt.HasValue ? _breakers[config].OpenedAt.Value : _time.GetCurrentDateTimeUtc();

                observedState = new CircuitBreakerObservedState(CircuitBreakerState.Open, _breakers[config].OpenCount + 1, openedAt);

                _breakers[config] = observedState;
            }

            // Subscribers run after the lock is released, inside a scope carrying the circuit name
            // and the new open count.
            using (_logger?.BeginScope(new CircuitBreakerLogScope(args.CircuitName, observedState.OpenCount)))
            {
                BreakerOpened.Multicast(this, new CircuitBreakSnapshotEventArgs(args, observedState));
            }
        }

        private void ConfigOnBreakerOpenedHalfway(object sender, CircuitHalfOpenEventArgs args)
        {
            var config = (ICircuitBreakerConfig)sender;
            CircuitBreakerObservedState observedState;
            bool allAllowingTraffic;

            lock (_sync)
            {
                // Half-open keeps the open count and the first opening time; only the state
                // changes.
                observedState = new CircuitBreakerObservedState(CircuitBreakerState.HalfOpen, _breakers[config].OpenCount, _breakers[config].OpenedAt);

                _breakers[config] = observedState;

                // Read under the same lock as the write, so the flag includes this circuit's new
                // state.
                allAllowingTraffic = AllAllowingTrafficNoLock;
            }

            using (_logger?.BeginScope(new CircuitBreakerLogScope(args.CircuitName, observedState.OpenCount)))
            {
                BreakerOpenedHalfway.Multicast(this, new CircuitHalfOpenSnapshotEventArgs(args, observedState, allAllowingTraffic));
            }
        }

        private void ConfigBreakerReset(object sender, CircuitResetEventArgs args)
        {
            var config = (ICircuitBreakerConfig)sender;
            CircuitBreakerObservedState observedState;
            bool allClosed;

            lock (_sync)
            {
                // Reset clears the count and the time, so the next opening starts again at count 1
                // with a fresh time.
                observedState = new CircuitBreakerObservedState(CircuitBreakerState.Closed, 0, null);

                _breakers[config] = observedState;

                allClosed = AllClosedNoLock;
            }

            using (_logger?.BeginScope(new CircuitBreakerLogScope(args.CircuitName, observedState.OpenCount)))
            {
                BreakerReset.Multicast(this, new CircuitResetSnapshotEventArgs(args, observedState, allClosed));
            }
        }
    }

    /// <summary>
    /// An immutable record of one circuit's state, how many openings it has had since its last
    /// reset, and when the first of them happened.
    /// </summary>
    public struct CircuitBreakerObservedState
    {
        public CircuitBreakerObservedState(CircuitBreakerState circuitState, int openCount, DateTimeOffset? openedAt)
        {
            CircuitState = circuitState;
            OpenCount = openCount;
            OpenedAt = openedAt;
        }

        public CircuitBreakerState CircuitState { get; }

        public int OpenCount { get; }

        /// <summary>
        /// Null while Closed; otherwise the ITime reading taken at the first opening since the last
        /// reset.
        /// </summary>
        public DateTimeOffset? OpenedAt { get; }
    }
}
