using System;
using System.Net.Http;
using System.Threading;

namespace Autodesk.Http.Retry;

/// <summary>
/// Retries a response that tells when to try again with a Retry-After header.
/// </summary>
public class HttpRetryHeaderDetectionStrategy : IRetryDetectionStrategy
{
    public bool ShouldRetry(IRestClientContext context, Exception ex, CancellationToken cancellationToken)
    {
        HttpResponseMessage response = (ex as HttpResponseException)?.Response ?? context?.ResponseContext?.HttpResponse;
        return !cancellationToken.IsCancellationRequested
               && response != null
               && !response.IsSuccessStatusCode
               && response.Headers.RetryAfter != null;
    }
}
