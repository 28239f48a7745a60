/*
 * Describes a circuit breaker's name, failure threshold, sampling window, break duration and
 * minimum throughput, along with its open, half-open and reset events.
 */
using System;

namespace Autodesk.Http.CircuitBreaker
{
	public interface ICircuitBreakerConfig : ICircuitBreakerEvents<CircuitBreakEventArgs, CircuitHalfOpenEventArgs, CircuitResetEventArgs>
	{
		double FailureThreshold { get; }

		TimeSpan SamplingWindow { get; }

		TimeSpan DurationOfBreak { get; }

		int MinimumThroughput { get; }

		string Name { get; }
	}
}
