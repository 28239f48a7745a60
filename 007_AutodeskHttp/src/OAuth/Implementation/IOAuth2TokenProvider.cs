/*
 * Disposable contract that gets an OAuth2 token for given credentials and invalidates the token
 * for those credentials.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.OAuth.Implementation;

public interface IOAuth2TokenProvider : IDisposable
{
    Task<TokenResponse> QueryToken(IRestRequestCredentials credentials, CancellationToken ct);

    void InvalidateToken(IRestRequestCredentials credentials);
}
