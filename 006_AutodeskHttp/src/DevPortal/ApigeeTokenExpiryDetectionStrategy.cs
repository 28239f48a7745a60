/*
 * Tells the retry logic to retry only when the failure is an OAuthTokenInvalidException, such as
 * the one thrown for an AUTH-006 response.
 */
using System;
using System.Threading;
using Autodesk.Http.OAuth;
using Autodesk.Http.Retry;

namespace Autodesk.Http.DevPortal
    {
    public class ApigeeTokenExpiryDetectionStrategy : IRetryDetectionStrategy
        {
        public bool ShouldRetry(IRestClientContext context, Exception ex, CancellationToken cancellationToken)
            {
            return ex is OAuthTokenInvalidException;
            }
        }
    }
