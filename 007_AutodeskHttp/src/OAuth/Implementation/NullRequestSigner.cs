/*
 * Implements the signer interface by returning an already completed task holding an empty Maybe
 * for every signing form. Callers therefore find no header, payload or custom value to attach, and
 * invalidation has nothing to clear.
 */
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Leaves requests unsigned.
    /// </summary>
    public class NullRequestSigner : IRestRequestSigner
    {
        public Task<Maybe<AuthenticationHeaderValue>> SignAsHeader(IRestClientContext context, CancellationToken cancellationToken)
        {
            return Task.FromResult(Maybe.Empty<AuthenticationHeaderValue>());
        }

        public Task<Maybe<string>> SignAsPayload(IRestClientContext context, CancellationToken cancellationToken)
        {
            return Task.FromResult(Maybe.Empty<string>());
        }

        public Task<Maybe<T>> SignAsCustom<T>(IRestClientContext context, CancellationToken cancellationToken) where T : class
        {
            return Task.FromResult(Maybe.Empty<T>());
        }

        public void InvalidateSigning(IRestClientContext context)
        {
        }
    }
}
