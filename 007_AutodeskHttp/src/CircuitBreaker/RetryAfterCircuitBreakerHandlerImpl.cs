/*
 * Breaks a circuit when a response carries a Retry-After delay longer than a tolerance, then fails
 * calls fast until that moment passes. InvokeAsync first asks the subclass for a stored break. A
 * live break throws RetryAfterBrokenCircuitException without running the inner pipeline, while an
 * expired one is closed and signalled. It then runs the inner handlers and, whether they succeed
 * or throw, inspects the response to decide whether to store a new break. Subclasses choose where
 * breaks live and which status codes count through four abstract hooks, and events reach listeners
 * through Config.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.CircuitBreaker
{
	public abstract class RetryAfterCircuitBreakerHandlerImpl : RestClientPipelineDelegatingHandler, ICircuitBreakerHandler
	{
		private readonly ITime _time;
		/// <summary>
		/// Retry-After delays at or below this are ignored; only longer ones break the circuit.
		/// </summary>
		private readonly TimeSpan _tolerance;
		private readonly RetryAfterCircuitBreakerConfig _retryConfig;

		/// <summary>
		/// Validation casts the whole seconds of the tolerance to int, so 1.5 seconds, for example,
		/// is checked as 1.
		/// </summary>
		protected RetryAfterCircuitBreakerHandlerImpl(string name, ITime time, TimeSpan tolerance)
		{
			name.IsNotNullOrWhitespace(nameof(name));
			time.IsNotNull(nameof(time));
			((int)tolerance.TotalSeconds).IsPositive(nameof(tolerance));

			_time = time;
			_tolerance = tolerance;
			// These fixed values describe a break after a single failure, while each break's real
			// length comes from its Retry-After value.
			_retryConfig = new RetryAfterCircuitBreakerConfig() 
			{ 
				Name = name, 
				DurationOfBreak = TimeSpan.Zero, 
				FailureThreshold = 1, 
				MinimumThroughput = 1, 
				SamplingWindow = TimeSpan.Zero 
			};
		}

		public ICircuitBreakerConfig Config => _retryConfig;

		public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
		{
			Maybe<CircuitBreakInfo> breakInfo = GetCurrentCircuitStatus(context);
			if (breakInfo.HasValue)
			{
				// A break that closes in the future fails the call at once, before any inner
				// handler runs.
				if (breakInfo.Value.CloseAt > _time.GetCurrentDateTimeUtc())
				{
					ThrowBrokenCircuitException(breakInfo.Value);
				}

				// The break has expired; only the caller whose CloseCircuit succeeds raises
				// half-open and then reset, so listeners see each signal once per break.
				if (CloseCircuit(context, breakInfo.Value))
				{
					_retryConfig.SignalHalfOpen(new CircuitHalfOpenEventArgs(_retryConfig.Name));
					_retryConfig.SignalReset(new CircuitResetEventArgs(_retryConfig.Name, null));
				}
			}

			// The response is checked after success too, because an inner handler can return a
			// qualifying response without throwing.
			try
			{
				await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
				CheckAndBreakCircuitIfNeeded(context, null);
			}
			catch (Exception currentException)
			{
				// If this check throws, the broken-circuit exception replaces the caught one and
				// carries it as its inner exception; otherwise the original is rethrown.
				CheckAndBreakCircuitIfNeeded(context, currentException);
				throw;
			}
		}

		private void CheckAndBreakCircuitIfNeeded(IRestClientContext context, Exception? currentException)
		{
			TimeSpan? retryAfter = context.GetRetryAfterHeader(_time);
			// Example: with a tolerance of 30 seconds, a Retry-After of 120 seconds can break the
			// circuit, but one of 20 seconds cannot.
			if (retryAfter.HasValue && retryAfter.Value > _tolerance)
			{
				HttpResponseMessage? httpResponse = context.ResponseContext?.HttpResponse;
				// A failure with no HTTP response never breaks the circuit.
				if (httpResponse != null)
				{
					HttpStatusCode statusCode = httpResponse.StatusCode;
					if (ShouldCircuitBreakOn(statusCode, context, currentException))
					{
						// The close time is now plus the delay: at 10:00:00 UTC with 120 seconds,
						// CloseAt is 10:02:00.
						CircuitBreakInfo breakInfo = new CircuitBreakInfo(_time.GetCurrentDateTimeUtc() + retryAfter.Value, currentException, statusCode);
						// Open is signalled only when the subclass reports a newly stored break,
						// but this call throws either way.
						if (StoreCircuitBreakStatus(context, breakInfo))
						{
							_retryConfig.SignalOpen(new CircuitBreakEventArgs(context, currentException, _retryConfig.Name, null, retryAfter.Value));
						}
						ThrowBrokenCircuitException(breakInfo);
					}
				}
			}
		}

		private static void ThrowBrokenCircuitException(CircuitBreakInfo breakInfo)
		{
			// The O format writes CloseAt as a round-trip ISO 8601 timestamp.
			string errorMessage = $"RetryAfter header invoked to break the circuit until time {breakInfo.CloseAt:O}";
			DateTimeOffset closeAt = breakInfo.CloseAt;
			HttpStatusCode statusCode = breakInfo.StatusCode;
			// The overload with an inner exception is used only when the break came from a failed
			// call.
			if (breakInfo.Exception != null)
			{
				throw new RetryAfterBrokenCircuitException(errorMessage, breakInfo.Exception, closeAt, statusCode);
			}
			throw new RetryAfterBrokenCircuitException(errorMessage, closeAt, statusCode);
		}

		/// <summary>
		/// Immutable break record; subclasses compare instances by reference when closing, so each
		/// stored break must be its own object.
		/// </summary>
		protected class CircuitBreakInfo
		{
			/// <summary>
			/// Without a status code, StatusCode takes its default value, numerically 0.
			/// </summary>
			public CircuitBreakInfo(DateTimeOffset closeAt, Exception? ex) : this(closeAt, ex, default)
			{
			}

			public CircuitBreakInfo(DateTimeOffset closeAt, Exception? ex, HttpStatusCode statusCode)
			{
				CloseAt = closeAt;
				Exception = ex;
				StatusCode = statusCode;
			}

			public DateTimeOffset CloseAt { get; }

			public Exception? Exception { get; }

			public HttpStatusCode StatusCode { get; }
		}

		/// <summary>
		/// Returns the stored break that applies to this context, or none.
		/// </summary>
		protected abstract Maybe<CircuitBreakInfo> GetCurrentCircuitStatus(IRestClientContext context);

		/// <summary>
		/// Decides whether a status whose Retry-After exceeds the tolerance should break the
		/// circuit.
		/// </summary>
		protected abstract bool ShouldCircuitBreakOn(HttpStatusCode statusCode, IRestClientContext context, Exception? currentException);

		/// <summary>
		/// Stores a break and returns true only when the caller should raise the open event.
		/// </summary>
		protected abstract bool StoreCircuitBreakStatus(IRestClientContext context, CircuitBreakInfo newBreak);

		/// <summary>
		/// Removes the given break if it is still current; true means this caller signals half-open
		/// and reset.
		/// </summary>
		protected abstract bool CloseCircuit(IRestClientContext context, CircuitBreakInfo existingBreak);

		/// <summary>
		/// Config handed to listeners; each Signal method raises its event with this object as
		/// sender.
		/// </summary>
		private class RetryAfterCircuitBreakerConfig : ICircuitBreakerConfig
		{
			public event EventHandler<CircuitHalfOpenEventArgs>? BreakerOpenedHalfway;
			public event EventHandler<CircuitResetEventArgs>? BreakerReset;
			public event EventHandler<CircuitBreakEventArgs>? BreakerOpened;
			public double FailureThreshold { get; set; }
			public TimeSpan SamplingWindow { get; set; }
			public TimeSpan DurationOfBreak { get; set; }
			public int MinimumThroughput { get; set; }
			public string Name { get; set; }

			public void SignalOpen(CircuitBreakEventArgs args)
			{
				BreakerOpened.Multicast(this, args);
			}

			public void SignalHalfOpen(CircuitHalfOpenEventArgs args)
			{
				BreakerOpenedHalfway.Multicast(this, args);
			}

			public void SignalReset(CircuitResetEventArgs args)
			{
				BreakerReset.Multicast(this, args);
			}
		}
	}
}
