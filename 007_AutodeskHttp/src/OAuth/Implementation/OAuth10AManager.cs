/*
 * Signs a request's method and URI with OAuth 1.0a. The protocol parameters and the query
 * parameters are percent-encoded, sorted and joined into a base string, which is hashed with
 * HMAC-SHA1 under a key made of both secrets. The signature then joins the protocol parameters,
 * and only those are written into the Authorization header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Extensions;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Creates OAuth 1.0a (HMAC-SHA1) Authorization headers from a consumer key/secret and an optional token/secret.
    /// </summary>
    public class OAuth10AManager
    {
        private readonly string _consumerKey;
        private readonly string _consumerSecret;
        private readonly string _token;
        private readonly string _tokenSecret;

        public OAuth10AManager(string consumerKey, string consumerSecret, string token, string tokenSecret)
        {
            Check.IsNotNullOrWhitespace(consumerKey, nameof(consumerKey));
            Check.IsNotNullOrWhitespace(consumerSecret, nameof(consumerSecret));

            _consumerKey = consumerKey;
            _consumerSecret = consumerSecret;
            _token = token;
            _tokenSecret = tokenSecret;
        }

        public AuthenticationHeaderValue GenerateAuthorizationHeader(HttpMethod method, Uri uri)
        {
            // Each call gets a fresh 32-hex-digit nonce and the current Unix time in seconds; the
            // other overload takes both, so results can be reproduced.
            return GenerateAuthorizationHeader(method, uri, Guid.NewGuid().ToString("N"), DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
        }

        public AuthenticationHeaderValue GenerateAuthorizationHeader(HttpMethod method, Uri uri, string nonce, string timestamp)
        {
            var oauth = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["oauth_consumer_key"] = _consumerKey,
                ["oauth_nonce"] = nonce,
                ["oauth_signature_method"] = "HMAC-SHA1",
                ["oauth_timestamp"] = timestamp,
                ["oauth_version"] = "1.0"
            };
            // Without a token, oauth_token is left out of both the signature and the header.
            if (!string.IsNullOrEmpty(_token))
            {
                oauth["oauth_token"] = _token;
            }

            // Query pairs are unescaped and re-encoded to match the protocol parameters' encoding;
            // a key with several values gives one pair per value.
            var query = UriStringBuilder.ParseQuery(uri.Query)
                .SelectMany(kvp => kvp.Value, (kvp, value) => (Key: Encode(Uri.UnescapeDataString(kvp.Key)), Value: Encode(Uri.UnescapeDataString(value))));
            // Sorted by encoded key, then by value, so ?b=2&a=1 starts the list with
            // a=1&b=2&oauth_consumer_key=...
            string parameters = string.Join("&", oauth.Select(kvp => (Key: Encode(kvp.Key), Value: Encode(kvp.Value)))
                .Concat(query)
                .OrderBy(p => p.Key, StringComparer.Ordinal).ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));

            string baseUri = uri.GetLeftPart(UriPartial.Path);
            // The joined parameters are encoded a second time, so their = and & become %3D and
            // %26.
            string signatureBase = $"{method.Method.ToUpperInvariant()}&{Encode(baseUri)}&{Encode(parameters)}";
            // With consumer secret cs and no token secret, the key is cs&.
            string key = Encode(_consumerSecret) + "&" + Encode(_tokenSecret ?? string.Empty);
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                // Added only after hashing, so the signature is not part of its own base string.
                oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
            }

            return new AuthenticationHeaderValue("OAuth", string.Join(", ", oauth.Select(kvp => $"{Encode(kvp.Key)}=\"{Encode(kvp.Value)}\"")));
        }

        private static string Encode(string value)
        {
            // RFC 3986 unreserved characters stay; Uri.EscapeDataString already follows RFC 3986 on .NET Core
            return Uri.EscapeDataString(value ?? string.Empty);
        }
    }
}
