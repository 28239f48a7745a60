using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.OAuth;

/// <summary>
/// This is the Autodesk implementation of the OAuth2 specification.
/// </summary>
public interface IOAuth2Manager : IDisposable
{
    /// <summary>
    /// Retrieve an access token for this credential.
    /// </summary>
    /// <param name="credentials">The credentials.</param>
    /// <param name="ct">The cancellation signal.</param>
    /// <returns></returns>
    Task<TokenResponse> GetOAuth2AccessTokenAsync(IRestRequestCredentials credentials, CancellationToken ct = default);
}
