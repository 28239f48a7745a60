/*
 * A Polly broken-circuit exception that also carries a retry time and an HTTP status code. The
 * constructors without those values chain to the full ones with defaults, so RetryAfter is then
 * DateTimeOffset's default value and StatusCode is zero, which callers can test for as "not
 * supplied".
 */
using System;
using System.Net;
using Polly.CircuitBreaker;

namespace Autodesk.Http.CircuitBreaker
{
    public class RetryAfterBrokenCircuitException : BrokenCircuitException
    {
        public DateTimeOffset RetryAfter { get; }

        public HttpStatusCode StatusCode { get; }

        public RetryAfterBrokenCircuitException(string message) : this(message, default(DateTimeOffset), default(HttpStatusCode))
        {
        }

        public RetryAfterBrokenCircuitException(string message, Exception innerException) : this(message, innerException, default(DateTimeOffset), default(HttpStatusCode))
        {
        }

        public RetryAfterBrokenCircuitException(string message, DateTimeOffset retryAfter, HttpStatusCode statusCode) : base(message)
        {
            RetryAfter = retryAfter;
            StatusCode = statusCode;
        }

        public RetryAfterBrokenCircuitException(string message, Exception innerException, DateTimeOffset retryAfter, HttpStatusCode statusCode) : base(message, innerException)
        {
            RetryAfter = retryAfter;
            StatusCode = statusCode;
        }
    }
}
