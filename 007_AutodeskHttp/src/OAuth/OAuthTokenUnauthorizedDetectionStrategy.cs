using System;
using System.Net;
using System.Threading;
using Autodesk.Http.Retry;

namespace Autodesk.Http.OAuth
{
    /// <summary>
    /// Retries when the token endpoint refused the client's credentials (401).
    /// </summary>
    public class OAuthTokenUnauthorizedDetectionStrategy : IRetryDetectionStrategy
    {
        public bool ShouldRetry(IRestClientContext context, Exception ex, CancellationToken cancellationToken)
        {
            return ex is OAuthTokenFailureException failure
                   && failure.Response?.StatusCode == HttpStatusCode.Unauthorized;
        }
    }
}
