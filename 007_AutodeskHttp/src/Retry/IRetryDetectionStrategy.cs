/*
 * Decides, from the request context and the caught exception, whether a failed request should be
 * retried, with cancellation passed in.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Autodesk.Extensions;
using Autodesk.Http.CircuitBreaker;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http.Retry;

public interface IRetryDetectionStrategy
{
    bool ShouldRetry(IRestClientContext context, Exception ex, CancellationToken cancellationToken);
}
