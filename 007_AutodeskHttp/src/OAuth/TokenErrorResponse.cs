/*
 * Holds the fields of a token endpoint's JSON error body, mapped by their JSON names.
 */
using Newtonsoft.Json;

namespace Autodesk.Http.OAuth
{
    /// <summary>
    /// The error answer of an OAuth token endpoint.
    /// </summary>
    public class TokenErrorResponse
    {
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }

        [JsonProperty("developerMessage")]
        public string DeveloperMessage { get; set; }

        [JsonProperty("moreInfo")]
        public string MoreInfo { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        public override string ToString()
        {
            // Null fields print as empty: ErrorCode E1, Error invalid_client and only
            // DeveloperMessage bad give "E1: invalid_client - bad ()".
            return $"{ErrorCode}: {Error} - {ErrorDescription ?? DeveloperMessage} ({MoreInfo})";
        }
    }
}
