/*
 * Factory methods that build, but do not throw, an HttpResponseException for common error
 * statuses. Each named method forwards to CreateHttpResponseException with its own status code,
 * and the caller must throw the returned exception.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Autodesk.Http
{
    public static class HttpExceptions
    {
        public static Exception BadRequest(HttpRequestMessage request, string reason = null)
        {
            return CreateHttpResponseException(request, HttpStatusCode.BadRequest, reason);
        }

        public static Exception Forbidden(HttpRequestMessage request, string reason = null)
        {
            return CreateHttpResponseException(request, HttpStatusCode.Forbidden, reason);
        }

        public static Exception InternalServerError(HttpRequestMessage request, string reason = null)
        {
            return CreateHttpResponseException(request, HttpStatusCode.InternalServerError, reason);
        }

        public static Exception NotFound(HttpRequestMessage request, string reason = null)
        {
            return CreateHttpResponseException(request, HttpStatusCode.NotFound, reason);
        }

        public static Exception Unauthorized(HttpRequestMessage request, string reason = null)
        {
            return CreateHttpResponseException(request, HttpStatusCode.Unauthorized, reason);
        }

        public static Exception UnsupportedMediaType(HttpRequestMessage request, string reason = null)
        {
            return CreateHttpResponseException(request, HttpStatusCode.UnsupportedMediaType, reason);
        }

        /// <summary>
        /// Wraps a new response carrying the status and the originating request. A null, empty or
        /// whitespace reason leaves ReasonPhrase unset, and the exception message is the default
        /// "HTTP response exception".
        /// </summary>
        public static HttpResponseException CreateHttpResponseException(HttpRequestMessage request, HttpStatusCode statusCode, string reason = null)
        {
            var response = new HttpResponseMessage(statusCode) { RequestMessage = request };
            if (!string.IsNullOrWhiteSpace(reason))
            {
                response.ReasonPhrase = reason;
            }

            return new HttpResponseException(response);
        }

    }
}
