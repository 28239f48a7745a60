/*
 * Carries a key and secret pair, an optional fallback secret, an optional token and token secret,
 * and a list of scopes.
 */
using Autodesk.Extensions;
using System.Collections.Generic;

namespace Autodesk.Http
{
    public class Credentials
    {
        /// <summary>
        /// Builds a new empty list on every read, so adding to one instance's Scopes never changes
        /// another's.
        /// </summary>
        public static List<string> NoScopes => new List<string>(0);

        public Credentials()
        {
            Scopes = NoScopes;
        }

        public Credentials(string key, string secret, IEnumerable<string> scopes)
            : this(key, secret, null, null, null, scopes)
        {
        }

        public Credentials(string key, string secret, string secretFallback = null, string token = null, string tokenSecret = null, IEnumerable<string> scopes = null)
        {
            Key = key;
            Secret = secret;
            SecretFallback = secretFallback;
            Token = token;
            TokenSecret = tokenSecret;
            // Copies the given scopes into a fresh list, so later changes to the caller's sequence
            // do not reach Scopes; null becomes an empty list.
            Scopes = scopes == null ? NoScopes : new List<string>(scopes);
        }

        public string Key { get; set; }
        public string Secret { get; set; }
        public string SecretFallback { get; set; }
        public List<string> Scopes { get; set; }
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }
}
