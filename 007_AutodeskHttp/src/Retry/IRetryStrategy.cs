/*
 * Retry policy: given the context, retry count and last exception, it allows or refuses a retry
 * and outputs the delay.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Http.Retry;

public interface IRetryStrategy
{
    bool FastFirstRetry { get; }
        bool IsRetryAllowed(
            IRestClientContext context,
            int retryCount, 
            Exception lastException, 
            out TimeSpan delay);
}
