/*
 * Handles retry and circuit-breaker events raised by the HTTP resiliency layer and turns each one
 * into a Warning-level log entry. Each entry carries a LogId that the LoggerExtensions overloads
 * map to an EventId. Retries add the handler name as a log scope. Circuit openings attach the
 * break duration and open count as scope values. Half-open and reset events pick one of two
 * messages depending on whether all circuits allow traffic or are closed. The sender argument is
 * never used, and resets are also logged as warnings.
 */
using System.Collections.Generic;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
using HttpRetryEventArgs = Autodesk.Http.Retry.HttpRetryEventArgs;
using CircuitBreakSnapshotEventArgs = Autodesk.Http.CircuitBreaker.CircuitBreakSnapshotEventArgs;
using CircuitHalfOpenSnapshotEventArgs = Autodesk.Http.CircuitBreaker.CircuitHalfOpenSnapshotEventArgs;
using CircuitResetSnapshotEventArgs = Autodesk.Http.CircuitBreaker.CircuitResetSnapshotEventArgs;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    ///     Class responsible to format logging calls from resiliency and redirect them to
    ///     configured logging framework for use.
    /// </summary>
    public class HttpLogging : IHttpLogging
    {
        /// <summary>
        /// Typed logger; every handler writes through the LogId-based overloads in
        /// LoggerExtensions.
        /// </summary>
        private readonly ILogger<HttpLogging> _logger;

        /// <summary>
        ///     Initializes the <see cref="HttpLogging" /> class
        /// </summary>
        /// <param name="logger">Logger used to decorate and redirect logging calls</param>
        /// <exception cref="System.ArgumentNullException" />
        public HttpLogging(ILogger<HttpLogging> logger)
        {
            Check.IsNotNull(logger, nameof(logger));
            _logger = logger;
        }

        /// <inheritdoc cref="IHttpLogging.LogRetry" />
        public void LogRetry(object sender, HttpRetryEventArgs args)
        {
            // Throws ArgumentNullException on a null event; the sender may be null.
            Check.IsNotNull(args, nameof(args));
            // The scope is disposed when the using block ends, so the handler name attaches only
            // to this retry entry.
            using (_logger.BeginScope(new Dictionary<string, object> { { "HttpHandlerName", args.Name } }))
            {
                // The exception overload is chosen only when a last exception is present; retries
                // caused by a response with no exception log just the count.
                if (args.LastException.HasValue)
                    _logger.LogWarning(LogId.HttpRetry, args.LastException.Value, "Retrying HTTP call, count {HttpRetryCount}", args.RetryCount);
                else
                    _logger.LogWarning(LogId.HttpRetry, "Retrying HTTP call, count {HttpRetryCount}", args.RetryCount);
            }
        }

        /// <inheritdoc cref="IHttpLogging.LogCircuitBreakerOpened" />
        public void LogCircuitBreakerOpened(object sender, CircuitBreakSnapshotEventArgs e)
        {
            Check.IsNotNull(e, nameof(e));
            // The duration and open count are scope values for this single entry, while the
            // circuit name goes into the message template.
            _logger.WithScope(new Dictionary<string, object>
            {
                { "HttpOpenDuration", e.BreakDuration },
                { "HttpOpenCount", e.ObserverSnapshot.OpenCount }
            })
                   .LogWarning(LogId.HttpCircuitBreakerOpened, e.ResultException, "Circuit {HttpCircuit} opened", e.CircuitName);
        }

        /// <inheritdoc cref="IHttpLogging.LogCircuitBreakerOpenedHalfway" />
        public void LogCircuitBreakerOpenedHalfway(object sender, CircuitHalfOpenSnapshotEventArgs e)
        {
            Check.IsNotNull(e, nameof(e));
            // Both branches log at the same level and with the same LogId; only the message text
            // differs.
            if (e.AllCircuitsAllowingTraffic)
                _logger.LogWarning(LogId.HttpCircuitBreakerTrialing, "Circuit {HttpCircuit} trialing - all circuits allowing traffic", e.CircuitName);
            else
                _logger.LogWarning(LogId.HttpCircuitBreakerTrialing, "Circuit {HttpCircuit} trialing - all circuits not allowing traffic", e.CircuitName);
        }

        /// <inheritdoc cref="IHttpLogging.LogCircuitBreakerReset" />
        public void LogCircuitBreakerReset(object sender, CircuitResetSnapshotEventArgs e)
        {
            Check.IsNotNull(e, nameof(e));
            // A reset is logged as a warning too, so it sits beside the opening it follows when
            // the log is filtered by level.
            if (e.AllCircuitsClosed)
                _logger.LogWarning(LogId.HttpCircuitBreakerReset, "Circuit {HttpCircuit} closed - all circuits allowing traffic", e.CircuitName);
            else
                _logger.LogWarning(LogId.HttpCircuitBreakerReset, "Circuit {HttpCircuit} closed - all circuits not allowing traffic", e.CircuitName);
        }
    }
}
