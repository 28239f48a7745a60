using System;

namespace Autodesk.Http.CircuitBreaker
{
	public interface ICircuitBreakerEvents<TBreakArgs, THalfOpenArgs, TResetArgs> where TBreakArgs : EventArgs where THalfOpenArgs : EventArgs where TResetArgs : EventArgs
	{
		/// <summary>
		/// This triggers when the breaker is "half-open" (after the BreakFor timespan elapsed, but before the ResetTimeout timespan)
		/// </summary>
		event EventHandler<THalfOpenArgs>? BreakerOpenedHalfway;
		/// <summary>
		/// This event triggers after the breaker has been reset
		/// </summary>
		event EventHandler<TResetArgs>? BreakerReset;
		/// <summary>
		/// This event triggers after the number of failures in the sample window (and after at least the minimum throughput ) has resulted in
		/// a failure threshold being met and the circuit breaker is now open.
		/// </summary>
		event EventHandler<TBreakArgs>? BreakerOpened;
	}
}
