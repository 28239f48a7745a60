using Polly;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// A default implementation that will refresh the request signer if
    /// the request fails because its token is expired.
    /// </summary>
    public class ExpiringTokenRetryHandler : IExpiringTokenRetryHandler
    {
        /// <summary>
        /// Full name of the header. should be "Server"
        /// </summary>
        public const string HEADER_NAME = "Server";

        /// <summary>
        /// This value will come from the server on responses behind Apigee.
        /// </summary>
        public const string HEADER_VALUE = "Apigee Router";

        /// <inheritdoc/>
        public async Task Execute(IRestClientContext context, Func<Task> action) =>
            await Policy
                .Handle<HttpResponseException>(ex =>
                    ex.Response.StatusCode == HttpStatusCode.Unauthorized && IsApigee(ex)
                ).WaitAndRetryAsync(TimeSpan.FromSeconds(1).AsEnumerable(),
                    (exception, x) =>
                    {
                        // Runs before the single retry so the signer fetches a new token, and the
                        // failed response is disposed so it is not left open.
                        context.RequestContext.Signer?.InvalidateToken();
                        context.ResponseContext?.HttpResponse?.Dispose();
                    })
                .ExecuteAsync(async () =>
                {
                    await action.Invoke().ConfigureAwait(false);
                });

        /// <summary>
        /// True only when the Server header, with all its values joined by spaces, equals exactly
        /// "Apigee Router"; a missing header gives false.
        /// </summary>
        public static bool IsApigee(HttpResponseException ex)
        {
            if (!ex.Response.Headers.TryGetValues(HEADER_NAME, out var headerValues))
            {
                return false;
            }

            return String.Equals(String.Join(" ", headerValues), HEADER_VALUE);
        }
    }
}
