/*
 * Event data for a circuit turning half-open, which carries only the circuit's name. The snapshot
 * subclass adds the observer's recorded state and whether every observed circuit was Closed or
 * HalfOpen when this one changed.
 */
using System;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitHalfOpenEventArgs : EventArgs
    {
        public CircuitHalfOpenEventArgs(string circuitName)
        {
            CircuitName = circuitName;
        }

        public string CircuitName { get; }
    }

    public class CircuitHalfOpenSnapshotEventArgs : CircuitHalfOpenEventArgs
    {
        public CircuitHalfOpenSnapshotEventArgs(CircuitHalfOpenEventArgs args, CircuitBreakerObservedState state, bool allAllowingTraffic) : base(args.CircuitName)
        {
            ObserverSnapshot = state;
            AllCircuitsAllowingTraffic = allAllowingTraffic;
        }

        public CircuitBreakerObservedState ObserverSnapshot { get; }

        public bool AllCircuitsAllowingTraffic { get; }
    }
}
