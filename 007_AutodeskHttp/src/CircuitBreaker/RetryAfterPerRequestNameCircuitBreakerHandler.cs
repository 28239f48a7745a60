/*
 * Keeps a separate break per request name in a concurrent dictionary, so a Retry-After response
 * for one named request blocks only later calls with that name. By default only TooManyRequests
 * counts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Autodesk.Http.Retry;

namespace Autodesk.Http.CircuitBreaker
{
	public class RetryAfterPerRequestNameCircuitBreakerHandler : RetryAfterCircuitBreakerHandlerImpl
	{
		private readonly IReadOnlyCollection<HttpStatusCode> _statusCodes;
		/// <summary>
		/// Keyed by RequestContext.RequestName using the dictionary's default string comparison, so
		/// names must match exactly.
		/// </summary>
		private readonly ConcurrentDictionary<string, CircuitBreakInfo> _circuitBreaks;

		public RetryAfterPerRequestNameCircuitBreakerHandler(string name, ITime time) : this(name, time, RetryConstants.DefaultMaxBackoff)
		{
		}

		public RetryAfterPerRequestNameCircuitBreakerHandler(string name, ITime time, TimeSpan tolerance) : this(name, time, tolerance, HttpStatusCodes.TooManyRequests)
		{
		}

		public RetryAfterPerRequestNameCircuitBreakerHandler(string name, ITime time, TimeSpan tolerance, params HttpStatusCode[] statusCodes) : base(name, time, tolerance)
		{
			statusCodes.IsNotNull(nameof(statusCodes));
			_statusCodes = statusCodes;
			_circuitBreaks = new ConcurrentDictionary<string, CircuitBreakInfo>();
		}

		protected override Maybe<CircuitBreakInfo> GetCurrentCircuitStatus(IRestClientContext context)
		{
			// A name with no entry yields null, which is returned as the Maybe result.
			return _circuitBreaks.TryGetValue(context.RequestContext.RequestName, out CircuitBreakInfo breakStatus) ? breakStatus : null;
		}

		protected override bool ShouldCircuitBreakOn(HttpStatusCode statusCode, IRestClientContext context, System.Exception currentException)
		{
			return _statusCodes.Contains(statusCode);
		}

		protected override bool StoreCircuitBreakStatus(IRestClientContext context, CircuitBreakInfo newBreak)
		{
			// TryAdd keeps any existing break for the name: a second qualifying response gets
			// false, raises no open event and leaves the first close time in place, though the
			// caller still throws.
			return _circuitBreaks.TryAdd(context.RequestContext.RequestName, newBreak);
		}

		protected override bool CloseCircuit(IRestClientContext context, CircuitBreakInfo existingBreak)
		{
			// Removes the entry only when both name and value match, comparing CircuitBreakInfo by
			// reference, so a break stored after this caller's read survives.
			return _circuitBreaks.TryRemove(new KeyValuePair<string, CircuitBreakInfo>(context.RequestContext.RequestName, existingBreak));
		}
	}
}
