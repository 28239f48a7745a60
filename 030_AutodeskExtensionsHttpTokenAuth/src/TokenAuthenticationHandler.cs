/*
 * Sets each request's Authorization header from the token provider before passing the request down
 * the handler chain.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Extensions.Http.TokenAuth;

public sealed class TokenAuthenticationHandler(ITokenProvider tokenProvider) : DelegatingHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // Replaces any header already on the request, and is awaited first so that inner handlers
        // see it.
        request.Headers.Authorization =
            await tokenProvider.GetAuthenticationHeader(cancellationToken).ConfigureAwait(false);
        return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
    }
}
