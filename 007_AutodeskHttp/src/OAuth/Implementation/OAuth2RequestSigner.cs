using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Signs Fluent Http requests using an OAuth protocol
    /// </summary>
    public sealed class OAuth2RequestSigner : IRestRequestSigner
    {
        private readonly IOAuth2TokenProvider _tokenProvider;
        private readonly ITime _time;
        private readonly double _expiryGracePeriodSeconds;
        private readonly ILogger<OAuth2RequestSigner> _logger;

        private AccessToken? _currentToken;

        /// <summary>
        /// Semi-immutable class that holds existing credentials for reuse
        /// </summary>
        public class AccessToken
        {
            /// <summary>
            /// The actual token/credentials
            /// </summary>
            public string? Token { get; set; }

            /// <summary>
            /// Identifier for what kind of token this is
            /// </summary>
            public string? TokenType { get; set; }

            /// <summary>
            /// When this token expires, expired activity should trigger a refresh
            /// </summary>
            public DateTimeOffset? Expiration { get; set; }
        }

        /// <summary>
        /// Construct an OAuth2RequestSigner
        /// </summary>
        /// <param name="tokenProvider">abstracts tokens from access level; multiple instances of this request signer may share the same token provider</param>
        /// <param name="time"></param>
        /// <param name="random"></param>
        /// <param name="logger"></param>
        public OAuth2RequestSigner(IOAuth2TokenProvider tokenProvider, ITime time, IRandom random, ILogger<OAuth2RequestSigner> logger)
        {
            Check.IsNotNull(tokenProvider, nameof(tokenProvider));
            Check.IsNotNull(logger, nameof(logger));
            Check.IsNotNull(time, nameof(time));
            Check.IsNotNull(random, nameof(random));

            _tokenProvider = tokenProvider;
            _time = time;
            _logger = logger;

            _expiryGracePeriodSeconds = random.Next(60, 180) * -1; // Refresh the token no later than 1 minute before expiration - if possible, up to 3 minutes before expiration
        }

        // IRestRequestSigner.Dispose()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public void Dispose()
        {
            _tokenProvider.Dispose();
        }

        // IRestRequestSigner.SignAsHeader()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public async Task<Maybe<AuthenticationHeaderValue>> SignAsHeader(IRestClientContext context, CancellationToken cancellationToken)
        {
            var token = await GetToken(context, cancellationToken).ConfigureAwait(false);
            if (token != null)
            {
                return new AuthenticationHeaderValue("Bearer", token.Token);
            }

            return (AuthenticationHeaderValue?)null;
        }

        // IRestRequestSigner.SignAsPayload()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public async Task<Maybe<string>> SignAsPayload(IRestClientContext context, CancellationToken cancellationToken)
        {
            var token = await GetToken(context, cancellationToken).ConfigureAwait(false);
            return token?.Token;
        }

        // IRestRequestSigner.SignAsCustom()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public async Task<Maybe<T>> SignAsCustom<T>(IRestClientContext context, CancellationToken cancellationToken) where T : class
        {
            var token = await GetToken(context, cancellationToken).ConfigureAwait(false);
            return token as T;
        }

        // IRestRequestSigner.InvalidateSigning()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public void InvalidateSigning(IRestClientContext context)
        {
            _currentToken = null;
            if (context?.RequestContext?.Credentials is IRestRequestCredentials credentials)
            {
                _tokenProvider.InvalidateToken(credentials);
            }
        }

        private async Task<AccessToken> GetToken(IRestClientContext context, CancellationToken cancellationToken)
        {
            var token = _currentToken;
            if (!IsTokenValid(token))
            {
                token = null;
                var response = await _tokenProvider.QueryToken(context.RequestContext.Credentials, cancellationToken).ConfigureAwait(false);
                if (response != null)
                {
                    token = new AccessToken { Token = response.AccessToken, TokenType = response.TokenType };
                    if (response.ExpiresIn != null)
                    {
                        token.Expiration = _time.GetCurrentDateTimeUtc().AddSeconds(response.ExpiresIn.Value);
                    }

                    if (!IsTokenValid(token))
                    {
                        token = null;
                    }
                }

                _currentToken = token;
            }

            return token;
        }


        private bool IsTokenValid([NotNullWhen(true)] AccessToken? token)
        {
            if (token == null)
            {
                return false;
            }

            // add a random grace period to the expiration so multiple instances of this token signer don't all request the token at once
            var timeToExpiry = token.Expiration?.AddSeconds(_expiryGracePeriodSeconds);
            var timeRemaining = timeToExpiry?.Subtract(_time.GetCurrentDateTimeUtc()).TotalSeconds;

            return timeRemaining > 0;
        }

    }
}
