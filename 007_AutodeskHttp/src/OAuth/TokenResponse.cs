using Newtonsoft.Json;

namespace Autodesk.Http.OAuth
{
    /// <summary>
    /// The access token answer of an OAuth 2.0 token endpoint.
    /// </summary>
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// Lifetime of the token in seconds.
        /// </summary>
        [JsonProperty("expires_in")]
        public long? ExpiresIn { get; set; }
    }
}
