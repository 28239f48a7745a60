/*
 * Signs requests with an OAuth 1.0a Authorization header built from the credentials in the request
 * context. Header and custom signing both go through GetAuthenticationHeader; payload signing
 * always yields an empty value, and InvalidateSigning does nothing because the class keeps no
 * state.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http;
using Autodesk.Http.OAuth.Implementation;
using System.Net.Http.Headers;

namespace Autodesk.Http.DevPortal
    {
    public class CustomOAuth10ARequestSigner : IRestRequestSigner
        {
        public Task<Maybe<AuthenticationHeaderValue>> SignAsHeader(IRestClientContext context, CancellationToken cancellationToken)
            {
            return GetAuthenticationHeader(context);
            }

        public Task<Maybe<string>> SignAsPayload(IRestClientContext context, CancellationToken cancellationToken)
            {
            return Task.FromResult(Maybe.Empty<string>());
            }

        public async Task<Maybe<T>> SignAsCustom<T>(IRestClientContext context, CancellationToken cancellationToken) where T : class
            {
            var header = await GetAuthenticationHeader(context).ConfigureAwait(false);
            if (header.HasNoValue)
                {
                // With no header this returns null rather than an empty Maybe, so callers must
                // check for null.
                return null;
                }
            // header.Value as T gives null when T is neither AuthenticationHeaderValue nor a type
            // it derives from.
            return Maybe.ToMaybe(header.Value as T);
            }


        private Task<Maybe<AuthenticationHeaderValue>> GetAuthenticationHeader(IRestClientContext context)
            {
            var credentials = context.RequestContext.Credentials;
            if (null == credentials)
                {
                // Missing credentials give a null Maybe, not Maybe.Empty.
                return Task.FromResult<Maybe<AuthenticationHeaderValue>>(null);
                }

            var httpRequest = context.RequestContext.HttpRequest;
            // A new manager is made on every call and is given only the method and URI, not the
            // body.
            var oauthMgr = new OAuth10AManager(credentials.Key, credentials.Secret, credentials.Token, credentials.TokenSecret);
            return Task.FromResult(oauthMgr.GenerateAuthorizationHeader(httpRequest.Method, httpRequest.RequestUri).ToMaybe());
            }

        public void InvalidateSigning(IRestClientContext context)
            {
            // nothing to do here..
            }
        }
    }
