/*
 * Turns a failed token-endpoint response into an OAuthTokenResponseException carrying a
 * TokenErrorResponse, and never returns null. It reads the body as a string and tries to
 * deserialize it with the configured JSON settings. It fills in defaults when the content is null,
 * the JSON parses to null, the error code is missing, or parsing throws. In each fallback built
 * here, the developer message is the status code's name and the error code is UNKNOWN.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Fluent;
using Autodesk.Http.Fluent.Implementation;
using Newtonsoft.Json;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Marshals a TokenResponse message from an HttpResponseMessage
    /// </summary>
    public class TokenResponseExceptionMarshaller : IExceptionMarshaller
    {
        /// <summary>
        /// This fallback error code is used whenever the response neither supplies an error code
        /// nor implies one.
        /// </summary>
        private const string ErrorCodeUnknown = "UNKNOWN";

        private readonly JsonSerializerSettings _jsonSettings;

        /// <summary>
        /// Constructor for TokenResponseExceptionMarshaller
        /// </summary>
        /// <param name="jsonSettings">the settings that inform what protocol and serialization-deserialization contracts and naming strategies the request-response service will expect</param>
        /// <seealso cref="OAuth2V2ManagerFactory"/>
        public TokenResponseExceptionMarshaller(JsonSerializerSettings jsonSettings)
        {
            Check.IsNotNull(jsonSettings, nameof(jsonSettings));

            _jsonSettings = jsonSettings;
        }

        // IExceptionMarshaller.GetException()
        public async Task<FluentRestException?> GetException(HttpResponseMessage http)
        {
            Check.IsNotNull(http, nameof(http));

            // Null content produces a fixed error without reading anything. MoreInfo is set to
            // "None" because there is no body to keep.
            if (http.Content == null)
            {
                // Return a Token response error with a message.
                return new OAuthTokenResponseException(http, new TokenErrorResponse
                {
                    Error = "Failure parsing error response",
                    ErrorDescription = "Error in token response parsing: null content",
                    DeveloperMessage = http.StatusCode.ToString(),
                    MoreInfo = "None",
                    ErrorCode = ErrorCodeUnknown
                });
            }

            // The body is read once as text so that the same string can be parsed and also kept as
            // MoreInfo.
            var responseBody = await http.Content.ReadAsStringAsync().ConfigureAwait(false);

            try
            {
                // A JSON null literal deserializes to null and is handled just below. Input that
                // cannot be deserialized throws and is handled by the catch block.
                var tokenResponse = JsonConvert.DeserializeObject<TokenErrorResponse>(responseBody, _jsonSettings);
                if (tokenResponse == null)
                {
                    tokenResponse = new TokenErrorResponse
                    {
                        Error = "Failure parsing error response",
                        ErrorDescription = "Null JSON object returned from parsing; 'more info' contains original content",
                        DeveloperMessage = http.StatusCode.ToString(),
                        MoreInfo = responseBody,
                        ErrorCode = ErrorCodeUnknown
                    };
                }
                else if (tokenResponse.ErrorCode == null)
                {
                    // A missing error code is derived from Error: "invalid_credentials" maps to
                    // AUTH-003, and any other value, such as "invalid_grant", maps to UNKNOWN.
                    tokenResponse.ErrorCode =
                        tokenResponse.Error == "invalid_credentials"
                            ? "AUTH-003"
                            : ErrorCodeUnknown;
                    // MoreInfo is overwritten with the raw body only when the error code was
                    // derived. A response that already carries an error code keeps its own
                    // MoreInfo.
                    tokenResponse.MoreInfo = responseBody;
                }

                // Deserialization exceptions are caught below and passed on as the inner
                // exception, so even a malformed body still produces an
                // OAuthTokenResponseException.
                return new OAuthTokenResponseException(http, tokenResponse);
            }
            catch (Exception parseError)
            {
                // Return a Token response error with a message
                return new OAuthTokenResponseException(http, new TokenErrorResponse
                {
                    Error = "Failure parsing error response",
                    ErrorDescription = "Exception in parsing; 'more info' contains original content",
                    DeveloperMessage = http.StatusCode.ToString(),
                    MoreInfo = responseBody,
                    ErrorCode = ErrorCodeUnknown,
                }, parseError);
            }
        }
    }
}
