using System;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;

namespace Autodesk.Http.Retry;

/// <summary>
/// Waits as long as the response's Retry-After header asks, when that is no longer than the tolerance.
/// </summary>
public class RetryHeaderControlledBackoff : IRetryStrategy
{
    private readonly ITime _time;
    private readonly int _retries;
    private readonly TimeSpan _tolerance;

    public RetryHeaderControlledBackoff(ITime time, int retries, TimeSpan tolerance)
    {
        Check.IsNotNull(time, nameof(time));

        _time = time;
        _retries = retries;
        _tolerance = tolerance;
    }

    public bool FastFirstRetry => false;

    public bool IsRetryAllowed(IRestClientContext context, int retryCount, Exception lastException, out TimeSpan delay)
    {
        delay = context.GetRetryAfterHeader(_time) ?? TimeSpan.Zero;
        return retryCount <= _retries && delay <= _tolerance;
    }
}
