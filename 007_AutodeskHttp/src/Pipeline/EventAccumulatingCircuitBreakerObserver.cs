/*
 * Collects handlers for the three circuit breaker events while a pipeline is still being built,
 * before any breaker exists. Each add or remove accessor only edits a plain list. TransferEvents
 * later subscribes every stored handler to a live observer, so handlers added after that call are
 * not forwarded. The state queries throw NotSupportedException because there is nothing to report
 * yet.
 */
using System;
using System.Collections.Generic;
using Autodesk.Http.CircuitBreaker;

namespace Autodesk.Http.Pipeline
{
    internal sealed class EventAccumulatingCircuitBreakerObserver : ICircuitBreakerObserver
    {
        /// <summary>
        /// There is one list per event. A handler added twice is stored twice and subscribed twice
        /// on transfer, while remove drops only its first occurrence.
        /// </summary>
        private readonly List<EventHandler<CircuitHalfOpenSnapshotEventArgs>> _halfway = new List<EventHandler<CircuitHalfOpenSnapshotEventArgs>>();
        private readonly List<EventHandler<CircuitResetSnapshotEventArgs>> _reset = new List<EventHandler<CircuitResetSnapshotEventArgs>>();
        private readonly List<EventHandler<CircuitBreakSnapshotEventArgs>> _opened = new List<EventHandler<CircuitBreakSnapshotEventArgs>>();

        public event EventHandler<CircuitHalfOpenSnapshotEventArgs> BreakerOpenedHalfway
        {
            add => _halfway.Add(value);
            remove => _halfway.Remove(value);
        }

        public event EventHandler<CircuitResetSnapshotEventArgs> BreakerReset
        {
            add => _reset.Add(value);
            remove => _reset.Remove(value);
        }

        public event EventHandler<CircuitBreakSnapshotEventArgs> BreakerOpened
        {
            add => _opened.Add(value);
            remove => _opened.Remove(value);
        }

        /// <summary>
        /// Clears only the stored handlers; subscriptions already copied to a receiver by
        /// TransferEvents stay in place.
        /// </summary>
        public void Dispose()
        {
            _halfway.Clear();
            _reset.Clear();
            _opened.Clear();
        }

        /// <summary>
        /// Handlers are subscribed in the order they were added, one event at a time. The lists are
        /// not emptied, so calling this again with the same receiver subscribes everything a second
        /// time.
        /// </summary>
        public void TransferEvents(ICircuitBreakerObserver receiver)
        {
            foreach (var handler in _halfway)
            {
                receiver.BreakerOpenedHalfway += handler;
            }
            foreach (var handler in _reset)
            {
                receiver.BreakerReset += handler;
            }
            foreach (var handler in _opened)
            {
                receiver.BreakerOpened += handler;
            }
        }

        public bool AllClosed =>
            throw new NotSupportedException("Do not query observers while the pipeline is being constructed");

        public bool AllAllowingTraffic =>
            throw new NotSupportedException("Do not query observers while the pipeline is being constructed");

        public IReadOnlyDictionary<ICircuitBreakerConfig, CircuitBreakerObservedState> Snapshot =>
            throw new NotSupportedException("Do not query observers while the pipeline is being constructed");
    }
}
