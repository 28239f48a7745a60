/*
 * Decides whether a failed attempt is worth retrying. It looks at the thrown exception or, when
 * nothing was thrown, at the status code of the response kept in the context.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace Autodesk.Http.Retry;

/// <summary>
/// Retries transient failures: network and timeout exceptions, and the responses 408, 500, 502, 503 and 504.
/// </summary>
public class HttpRetryDetectionStrategy : IRetryDetectionStrategy
{
    public static readonly HttpStatusCode[] TransientStatusCodes =
    {
        HttpStatusCode.RequestTimeout,
        HttpStatusCode.InternalServerError,
        HttpStatusCode.BadGateway,
        HttpStatusCode.ServiceUnavailable,
        HttpStatusCode.GatewayTimeout
    };

    public virtual bool ShouldRetry(IRestClientContext context, Exception ex, CancellationToken cancellationToken)
    {
        // Once the caller has cancelled, nothing is retried, whatever the failure.
        if (cancellationToken.IsCancellationRequested)
        {
            return false;
        }

        switch (ex)
        {
            // With no exception, a response such as 503 still counts as transient, while a missing
            // response does not.
            case null:
                HttpResponseMessage response = context?.ResponseContext?.HttpResponse;
                return response != null && TransientStatusCodes.Contains(response.StatusCode);
            case HttpResponseException responseException:
                return TransientStatusCodes.Contains(responseException.Response.StatusCode);
            case TimeoutException:
            case HttpRequestException:
            case WebException:
            case IOException:
            // This case applies only while the caller's token is not cancelled, so the
            // cancellation came from elsewhere, such as a timeout.
            case OperationCanceledException:
                return true;
            default:
                return false;
        }
    }
}
