/*
 * Carries the details of a circuit opening: the failed result or exception, the circuit's name,
 * the Polly context and how long the break lasts. The snapshot subclass copies every field from an
 * existing instance and adds the observer's state for that circuit.
 */
using System;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitBreakEventArgs : EventArgs
    {
        public CircuitBreakEventArgs(IRestClientContext result, Exception resultException, string circuitName, Context context, TimeSpan breakDuration)
        {
            Result = result;
            ResultException = resultException;
            CircuitName = circuitName;
            Context = context;
            BreakDuration = breakDuration;
        }

        public IRestClientContext Result { get; }

        public Exception ResultException { get; }

        public string CircuitName { get; }

        public Context Context { get; }

        public TimeSpan BreakDuration { get; }
    }

    public class CircuitBreakSnapshotEventArgs : CircuitBreakEventArgs
    {
        public CircuitBreakSnapshotEventArgs(CircuitBreakEventArgs args, CircuitBreakerObservedState state) : base(args.Result, args.ResultException, args.CircuitName, args.Context, args.BreakDuration)
        {
            ObserverSnapshot = state;
        }

        /// <summary>
        /// The state as the observer recorded it right after counting this opening.
        /// </summary>
        public CircuitBreakerObservedState ObserverSnapshot { get; }
    }
}
