/*
 * Obtains an OAuth2 access token with the client-credentials grant. It posts a form body with
 * grant_type and optional space-separated scopes, and authenticates with HTTP Basic built from the
 * credentials' key and secret. A TokenResponseExceptionMarshaller is attached to each request for
 * failed responses. For a successful response, only the deserialized TokenResponse body is
 * returned. Disposing the manager disposes its rest client.
 */
using Autodesk.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent;
using Autodesk.Http.Fluent.Implementation;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Implementation of oauth2 manager
    /// </summary>
    public sealed class OAuth2V2Manager : IOAuth2Manager
    {
        private readonly IExtendableFluentRestClient client;
        private readonly IExceptionMarshaller tokenExceptionMarshaller;

        /// <summary>
        /// Construct an OAuth2V2Manager
        /// </summary>
        /// <param name="client"></param>
        /// <param name="jsonSettings"></param>
        /// <seealso cref="TokenResponseExceptionMarshaller.TokenResponseExceptionMarshaller(JsonSerializerSettings)"></seealso>
        public OAuth2V2Manager(IExtendableFluentRestClient client, JsonSerializerSettings jsonSettings)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(jsonSettings, nameof(jsonSettings));

            this.client = client;
            this.tokenExceptionMarshaller = new TokenResponseExceptionMarshaller(jsonSettings);
        }

        // IOAuth2Manager.Dispose()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public void Dispose()
        {
            this.client.Dispose();
        }

        /// <summary>
        /// The scope parameter is left out entirely when there are no scopes. For example, scopes
        /// ["read","write"] produce scope=read write, which the form content then URL-encodes.
        /// </summary>
        private FormUrlEncodedContent OAuth2AccessTokenContent(IRestRequestCredentials credentials)
        {
            var kvps = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("grant_type", "client_credentials")
            };

            if (credentials.Scopes.Any())
            {
                kvps.Add(new KeyValuePair<string, string>("scope",
                    string.Join(" ", credentials.Scopes)));
            }

            return new FormUrlEncodedContent(kvps);
        }

        // IOAuth2Manager.GetOAuth2AccessTokenAsync()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public async Task<TokenResponse> GetOAuth2AccessTokenAsync(IRestRequestCredentials credentials, CancellationToken ct = default(CancellationToken))
        {
            Check.IsNotNull(credentials, nameof(credentials));
            // The key and secret must be non-blank and Scopes non-null before any request is
            // built, because the Authorization header and the form body both read them.
            Check.IsNotNullOrWhitespace(credentials.Key, nameof(credentials.Key));
            Check.IsNotNullOrWhitespace(credentials.Secret, nameof(credentials.Secret));
            Check.IsNotNull(credentials.Scopes, nameof(credentials.Scopes));

            // The Basic credential is base64 of the UTF-8 bytes of key, colon, secret. For
            // example, key "id" and secret "pw" encode the text "id:pw".
            var key = credentials.Key + ":" + credentials.Secret;


            var encodedKey = Convert.ToBase64String(Encoding.UTF8.GetBytes(key));
            // The request is named after this method. tokenExceptionMarshaller is registered for
            // failed responses, and the response is read as a TokenResponse.
            var response = await this.client.BuildRequest(nameof(GetOAuth2AccessTokenAsync)).POST.SendingBody(() =>
            {
                return OAuth2AccessTokenContent(credentials);
            }).WithHeader("Authorization", "Basic " + encodedKey)
                .WithExceptionOnFailure(tokenExceptionMarshaller)
                .GetResponseAsync<TokenResponse>(ct).ConfigureAwait(false);

            // Status code and headers of the token response are discarded, and callers receive
            // only the body.
            return response.Body;
        }
    }
}
