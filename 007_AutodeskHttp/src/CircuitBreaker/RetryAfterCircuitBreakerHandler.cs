/*
 * Keeps one break shared by every request through this handler, so a single qualifying Retry-After
 * response blocks all calls until it expires. By default it breaks on TooManyRequests and
 * ServiceUnavailable, with the default maximum backoff as tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Autodesk.Http.Retry;

namespace Autodesk.Http.CircuitBreaker
{
	public class RetryAfterCircuitBreakerHandler : RetryAfterCircuitBreakerHandlerImpl
	{
		private readonly IReadOnlyCollection<HttpStatusCode> _statusCodes;
		/// <summary>
		/// The active break or null; it is only read and written through Interlocked calls, so
		/// concurrent requests see one consistent reference.
		/// </summary>
		private CircuitBreakInfo _currentBreak;

		public RetryAfterCircuitBreakerHandler(string name, ITime time) : this(name, time, RetryConstants.DefaultMaxBackoff)
		{
		}

		public RetryAfterCircuitBreakerHandler(string name, ITime time, TimeSpan tolerance) : this(name, time, tolerance, new[] {HttpStatusCodes.TooManyRequests, HttpStatusCode.ServiceUnavailable})
		{
		}

		public RetryAfterCircuitBreakerHandler(string name, ITime time, TimeSpan tolerance, params HttpStatusCode[] statusCodes) : base(name, time, tolerance) 
		{
			statusCodes.IsNotNull(nameof(statusCodes));
			_statusCodes = statusCodes;
		}

		protected override Maybe<CircuitBreakInfo> GetCurrentCircuitStatus(IRestClientContext context)
		{
			// CompareExchange with null as both values never changes the field, so it serves as an
			// atomic read.
			return Interlocked.CompareExchange(ref _currentBreak, null, null).ToMaybe();
		}

		protected override bool ShouldCircuitBreakOn(HttpStatusCode statusCode, IRestClientContext context, Exception currentException)
		{
			return _statusCodes.Contains(statusCode);
		}

		protected override bool StoreCircuitBreakStatus(IRestClientContext context, CircuitBreakInfo newBreak)
		{
			// Exchange always installs the new break and replaces any earlier one; the caller
			// signals open only when the replaced value gives a Maybe with no value.
			return Interlocked.Exchange(ref _currentBreak, newBreak).ToMaybe().HasNoValue;
		}

		protected override bool CloseCircuit(IRestClientContext context, CircuitBreakInfo existingBreak)
		{
			// Clears the field only if it still holds the break this caller read, so when several
			// requests see the same expired break, only one gets true and raises the half-open and
			// reset signals.
			return ReferenceEquals(Interlocked.CompareExchange(ref _currentBreak, null, existingBreak), existingBreak);
		}
	}
}
