/*
 * Watches several circuit breakers, raising open, half-open and reset events that carry snapshots
 * and reporting each breaker's observed state keyed by its config.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Http.CircuitBreaker
{
	public interface ICircuitBreakerObserver : ICircuitBreakerEvents<CircuitBreakSnapshotEventArgs, CircuitHalfOpenSnapshotEventArgs, CircuitResetSnapshotEventArgs>, IDisposable
	{
		bool AllClosed { get; }

		bool AllAllowingTraffic { get; }

		IReadOnlyDictionary<ICircuitBreakerConfig, CircuitBreakerObservedState> Snapshot { get; }
	}
}
