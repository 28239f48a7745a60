/*
 * Allows a fixed number of retries, each after the same interval, or the first at once when
 * FastFirstRetry is set.
 */
using System;
using Autodesk.Extensions;

namespace Autodesk.Http.Retry;

/// <summary>
/// Waits the same interval before each retry.
/// </summary>
public class FixedInterval : IRetryStrategy
{
    private readonly int _retries;
    private readonly TimeSpan _interval;

    public FixedInterval(int retries, TimeSpan interval, bool fastFirstRetry)
    {
        Check.IsPositiveOrZero(retries, nameof(retries));

        _retries = retries;
        _interval = interval;
        FastFirstRetry = fastFirstRetry;
    }

    public bool FastFirstRetry { get; }

    public bool IsRetryAllowed(IRestClientContext context, int retryCount, Exception lastException, out TimeSpan delay)
    {
        // The delay is set even when the retry is refused. Retry numbers start at 1, so retries 1
        // up to the limit are allowed.
        delay = FastFirstRetry && retryCount == 1 ? TimeSpan.Zero : _interval;
        return retryCount <= _retries;
    }
}
