/*
 * Reads the Expires content header as a date. It returns null when the header is missing or its
 * first value does not parse with DateTimeOffset.TryParse under the current culture.
 */
using Autodesk.Extensions;
using System;
using System.Net.Http.Headers;

namespace Autodesk.Http
{
    public static class HttpResponseHeadersExtensions
    {
        public static DateTimeOffset? GetExpires(this HttpContentHeaders headers)
        {
            if (!headers.TryGetValue(HeaderNames.Expires, out string expiresString))
            {
                return null;
            }

            if (DateTimeOffset.TryParse(expiresString, out var expireDate))
            {
                return expireDate;
            }
            return null;
        }
    }
}
