/*
 * Groups the cache-control, content-disposition and ETag header values that describe a downloaded
 * object.
 */
using Autodesk.Extensions;
using System.Net.Http.Headers;

namespace Autodesk.Http
{
    public class DownloadHeaderObjectDetails
    {
        public CacheControlHeaderValue CacheControl { get; set; }
        public ContentDispositionHeaderValue ContentDisposition { get; set; }
        public string ETag { get; set; }
    }
}
