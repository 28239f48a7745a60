using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Nito.AsyncEx;
using Polly.CircuitBreaker;
using Autodesk.Extensions.Mocking;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Queries with an OAuth manager, from a provided credentials handler, to obtain an OAuth access token
    /// </summary>
    public class OAuth2TokenQuery
    {
        private readonly IOAuth2Manager _manager;
        private readonly IRestRequestCredentials _creds;
        private readonly ITime _time;
        private readonly AsyncLazy<TokenResponse?> _response;

        /// <summary>
        /// Construct an OAuth2TokenQuery
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="time"></param>
        /// <param name="creds"></param>
        public OAuth2TokenQuery(IOAuth2Manager manager, ITime time, IRestRequestCredentials creds)
        {
            Check.IsNotNull(manager, nameof(manager));
            Check.IsNotNull(creds, nameof(creds));
            Check.IsNotNull(time, nameof(time));

            _manager = manager;
            _creds = creds;
            _time = time;

            _response = new AsyncLazy<TokenResponse?>(GetToken);
        }

        /// <summary>
        /// When the request to get a remote access token finished
        /// </summary>
        public DateTimeOffset? QueryCompletedAt { get; private set; }

        /// <summary>
        /// get a credential token, requested once on first access
        /// Timeouts, broken circuits and network or IO errors are wrapped in an OAuthTokenQueryException; check the inner exception
        /// </summary>
        /// <exception cref="OAuthTokenQueryException"></exception>
        public Task<TokenResponse?> Response => _response.Task;

        private async Task<TokenResponse?> GetToken()
        {
            try
            {
                return await _manager.GetOAuth2AccessTokenAsync(_creds, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is TimeoutException || ex is BrokenCircuitException || ex is WebException || ex is HttpRequestException || ex is IOException)
            {
                throw new OAuthTokenQueryException("OAuth token failure. See inner exception for details", ex);
            }
            finally
            {
                QueryCompletedAt = _time.GetCurrentDateTimeUtc();
            }

        }
    }
}
