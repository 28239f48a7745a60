/*
 * Wraps two delegates from the desktop application. One fetches the current token on every signing
 * call, and the other runs when the pipeline invalidates signing. Nothing is cached here, so each
 * request asks the provider again.
 */
using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Signs requests with a bearer token that the desktop application supplies (its signed-in user's token);
    /// invalidating asks the application for a fresh one.
    /// </summary>
    public sealed class DesktopRequestSigner : IRestRequestSigner
    {
        private readonly Func<CancellationToken, Task<string>> _tokenProvider;
        private readonly Action _tokenInvalidate;

        public DesktopRequestSigner(Func<CancellationToken, Task<string>> tokenProvider, Action tokenInvalidate)
        {
            Check.IsNotNull(tokenProvider, nameof(tokenProvider));
            Check.IsNotNull(tokenInvalidate, nameof(tokenInvalidate));

            _tokenProvider = tokenProvider;
            _tokenInvalidate = tokenInvalidate;
        }

        public async Task<Maybe<AuthenticationHeaderValue>> SignAsHeader(IRestClientContext context, CancellationToken cancellationToken)
        {
            string token = await _tokenProvider(cancellationToken).ConfigureAwait(false);
            // A null or whitespace token gives null instead of a header with an empty Bearer
            // value.
            return string.IsNullOrWhiteSpace(token) ? null : new AuthenticationHeaderValue("Bearer", token);
        }

        public async Task<Maybe<string>> SignAsPayload(IRestClientContext context, CancellationToken cancellationToken)
        {
            // The raw token itself is the payload, not a header.
            return await _tokenProvider(cancellationToken).ConfigureAwait(false);
        }

        public async Task<Maybe<T>> SignAsCustom<T>(IRestClientContext context, CancellationToken cancellationToken) where T : class
        {
            var header = await SignAsHeader(context, cancellationToken).ConfigureAwait(false);
            // Only a T that the header value converts to by reference, such as
            // AuthenticationHeaderValue itself, gets a value; any other T yields null.
            return header.HasValue ? header.Value as T : null;
        }

        public void InvalidateSigning(IRestClientContext context)
        {
            // The context is not used; only the application's invalidate action runs.
            _tokenInvalidate();
        }
    }
}
