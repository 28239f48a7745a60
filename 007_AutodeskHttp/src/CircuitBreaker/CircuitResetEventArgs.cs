/*
 * Event data for a circuit closing on reset: its name and the Polly context of the resetting call.
 * The snapshot subclass adds the observer's state, which has zero openings and no time, and
 * whether every observed circuit was then Closed.
 */
using System;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitResetEventArgs : EventArgs
    {
        public CircuitResetEventArgs(string circuitName, Context context)
        {
            CircuitName = circuitName;
            Context = context;
        }

        public string CircuitName { get; }

        public Context Context { get; }
    }

    public class CircuitResetSnapshotEventArgs : CircuitResetEventArgs
    {
        public CircuitResetSnapshotEventArgs(CircuitResetEventArgs args, CircuitBreakerObservedState state, bool allClosed) : base(args.CircuitName, args.Context)
        {
            ObserverSnapshot = state;
            AllCircuitsClosed = allClosed;
        }

        public CircuitBreakerObservedState ObserverSnapshot { get; }

        public bool AllCircuitsClosed { get; }
    }
}
