/*
 * Reads the X-Forwarded-For, X-Forwarded-Port and X-Forwarded-Proto headers from a request,
 * returning null, or -1 for the port, when the header is missing.
 */
using Autodesk.Extensions;
using System.Linq;
using System.Net.Http.Headers;

namespace Autodesk.Http
{
    public static class HttpRequestHeadersExtensions
    {
        public static string GetXForwardedFor(this HttpRequestHeaders headers)
        {
            if (!headers.TryGetValues(HeaderNames.XForwardedFor, out var xfwValues))
            {
                return null;
            }

            // Several X-Forwarded-For values are joined with commas, so values "a" and "b" give
            // "a,b".
            return string.Join(",", xfwValues);
        }

        public static int GetXForwardedPort(this HttpRequestHeaders headers)
        {
            // Only the first value is parsed; a non-numeric port also yields -1.
            if (headers.TryGetValue(HeaderNames.XForwardedPort, out int xFwPort))
            {
                return xFwPort;
            }

            return -1;
        }

        public static string GetXForwardedProto(this HttpRequestHeaders headers)
        {
            if(!headers.TryGetValue(HeaderNames.XForwardedProto, out string xFwProtoStr))
            {
                return null;
            }

            return xFwProtoStr;
        }
    }
}
