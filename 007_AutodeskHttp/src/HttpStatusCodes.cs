/*
 * Exposes status 429 Too Many Requests under this library's namespace.
 */
using System.Net;

namespace Autodesk.Http
{
    public static class HttpStatusCodes
    {
        public static readonly HttpStatusCode TooManyRequests = HttpStatusCode.TooManyRequests;
    }
}
