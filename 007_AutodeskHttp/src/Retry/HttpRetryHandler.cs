/*
 * Runs the inner handlers in a loop and asks two strategies after each attempt: the detection
 * strategy whether the failure or response is transient, and the retry strategy whether another
 * attempt is allowed and after what delay. Before retrying, it disposes the old response, logs,
 * raises Retrying and waits. With a link key, the retry number is kept in a context property, so
 * handlers on one request count together.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http.Retry;

/// <summary>
/// Re-sends a request through the inner handlers while the detection strategy sees a transient failure and the retry
/// strategy allows another attempt. Handlers sharing a link key share one retry count per request.
/// </summary>
public class HttpRetryHandler : RestClientPipelineDelegatingHandler, IHttpRetryObserver
{
    private const string LinkPropertyPrefix = "HttpRetryLink:";

    private readonly string _name;
    private readonly ILogger<HttpRetryHandler> _logger;
    private readonly IRetryStrategy _retryStrategy;
    private readonly IRetryDetectionStrategy _detectionStrategy;
    private readonly string _linkedRetryKey;

    public HttpRetryHandler(string name, ILogger<HttpRetryHandler> logger, IRetryStrategy retryStrategy,
        IRetryDetectionStrategy detectionStrategy, string linkedRetryKey = null)
    {
        Check.IsNotNull(retryStrategy, nameof(retryStrategy));
        Check.IsNotNull(detectionStrategy, nameof(detectionStrategy));

        _name = name;
        _logger = logger;
        _retryStrategy = retryStrategy;
        _detectionStrategy = detectionStrategy;
        _linkedRetryKey = linkedRetryKey;
    }

    public event EventHandler<HttpRetryEventArgs> Retrying;

    public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
    {
        int ownCount = 0;
        while (true)
        {
            ExceptionDispatchInfo failure = null;
            try
            {
                await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (!cancellationToken.IsCancellationRequested)
            {
                // Captured so that a refused retry rethrows it with its original stack trace.
                failure = ExceptionDispatchInfo.Capture(ex);
            }

            Exception lastException = failure?.SourceException;
            int retryCount = NextRetryCount(context, ownCount);
            if (!_detectionStrategy.ShouldRetry(context, lastException, cancellationToken)
                || !_retryStrategy.IsRetryAllowed(context, retryCount, lastException, out TimeSpan delay))
            {
                // With no exception and no retry, the current response stays in the context for
                // the caller.
                failure?.Throw();
                return;
            }

            ownCount++;
            if (_linkedRetryKey != null)
            {
                // For example, handler A retries once and stores 1. Handler B with the same key
                // then computes retry 2, so one limit covers both handlers.
                context.Properties[LinkPropertyPrefix + _linkedRetryKey] = retryCount;
            }
            // Disposed before the next attempt so its content is not held during the wait.
            context.ResponseContext.HttpResponse?.Dispose();

            _logger?.LogDebug("Retry {RetryName} attempt {RetryCount} of request {RequestName} in {RetryDelay}",
                _name, retryCount, context.RequestContext?.RequestName, delay);
            Retrying?.Invoke(this, new HttpRetryEventArgs(_name, retryCount, lastException));

            if (delay > TimeSpan.Zero)
            {
                // A cancellation during the wait ends the loop with the OperationCanceledException
                // from Task.Delay.
                await Task.Delay(delay, cancellationToken).ConfigureAwait(false);
            }
        }
    }

    private int NextRetryCount(IRestClientContext context, int ownCount)
    {
        // An own count of 0 on the first failure gives retry 1. A linked handler whose stored
        // value is null also starts at 1.
        return (_linkedRetryKey == null
            ? ownCount
            : context.GetPropertyValue<int>(LinkPropertyPrefix + _linkedRetryKey) ?? 0) + 1;
    }
}
