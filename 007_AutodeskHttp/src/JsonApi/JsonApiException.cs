/*
 * Builds the exception for a failed request from its response and its parsed error document, which
 * may be null. The first error supplies both the message and the error code.
 */
using System.Linq;
using System.Net.Http;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.JsonApi.Model;

namespace Autodesk.Http.JsonApi
{
    /// <summary>
    /// A failed request; <see cref="Document"/> holds the errors the service sent, when it sent a JsonApi document.
    /// </summary>
    public class JsonApiException : FluentRestException
    {
        public JsonApiException(HttpResponseMessage response, ApiDocument document)
            : base(response, GetMessage(response, document), document?.Errors?.FirstOrDefault()?.ErrorCode)
        {
            Document = document;
        }

        public ApiDocument Document { get; }

        private static string GetMessage(HttpResponseMessage response, ApiDocument document)
        {
            Error error = document?.Errors?.FirstOrDefault();
            if (error == null)
            {
                // With no error to describe, a 404 with reason Not Found gives "404 Not Found".
                return $"{(int)response.StatusCode} {response.ReasonPhrase}";
            }
            // Blank parts are dropped, so Title "Bad request" with an empty Detail gives "Bad
            // request".
            return string.Join(": ", new[] { error.Title, error.Detail }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }
    }
}
