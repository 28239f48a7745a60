/*
 * Holds media-type strings for Content-Type and Accept values as getter-only static properties, so
 * every caller shares one value and none can reassign it.
 */
namespace Autodesk.Http
{
    /// <summary>
    /// A collection of generally understood constants for <see cref="HttpContentHeaders.ContentType"/> collections.
    /// </summary>
    public static class MediaTypes
    {
        public static string ApplicationJson { get; } = "application/json";

        public static string ApplicationOctetStream { get; } = "application/octet-stream";

        public static string ApplicationFormUrlEncoded { get; } = "application/x-www-form-urlencoded";

        /// <summary>
        /// The msgtype parameter tells a whole HTTP response carried as a body apart from the
        /// request form below.
        /// </summary>
        public static string ApplicationHttpResponse { get; } = "application/http;msgtype=response";

        public static string ApplicationHttpRequest { get; } = "application/http;msgtype=request";

        public static string ApplicationXml { get; } = "application/xml";

        public static string ImageJpg { get; } = "image/jpeg";

        public static string ImagePng { get; } = "image/png";

        public static string TextJson { get; } = "text/json";

        public static string TextXml { get; } = "text/xml";
    }
}
