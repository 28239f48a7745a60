/*
 * Computes the wait before each retry. The wait grows exponentially from a minimum and is capped
 * at a maximum. The retry handler asks it once per failed attempt, passing the retry number.
 */
using System;
using Autodesk.Extensions;

namespace Autodesk.Http.Retry;

/// <summary>
/// Waits min + (2^(n-1) - 1) * delta (delta randomised by +/-20%), at most max, before retry n.
/// </summary>
public class ExponentialBackoff : IRetryStrategy
{
    private readonly int _retries;
    private readonly TimeSpan _min;
    private readonly TimeSpan _max;
    private readonly TimeSpan _delta;

    public ExponentialBackoff(int retries, TimeSpan min, TimeSpan max, TimeSpan delta, bool fastFirstRetry)
    {
        Check.IsPositiveOrZero(retries, nameof(retries));

        _retries = retries;
        _min = min;
        _max = max;
        _delta = delta;
        FastFirstRetry = fastFirstRetry;
    }

    public bool FastFirstRetry { get; }

    public bool IsRetryAllowed(IRestClientContext context, int retryCount, Exception lastException, out TimeSpan delay)
    {
        delay = TimeSpan.Zero;
        // Retry numbers start at 1, so a limit of 3 allows retries 1 to 3 and a limit of 0 allows
        // none.
        if (retryCount > _retries)
        {
            return false;
        }

        if (FastFirstRetry && retryCount == 1)
        {
            return true;
        }

        double step = _delta.TotalMilliseconds * (0.8 + Random.Shared.NextDouble() * 0.4);
        // With min 1 s, delta 2 s and retry 3, the step is 1.6 to 2.4 s and the wait is 1 + 3 ×
        // step, 5.8 to 8.2 s. Retry 1 waits just min.
        double wait = _min.TotalMilliseconds + (Math.Pow(2, retryCount - 1) - 1) * step;
        delay = TimeSpan.FromMilliseconds(Math.Min(wait, _max.TotalMilliseconds));
        return true;
    }
}
