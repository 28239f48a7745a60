/*
 * Supplies fixed string keys for HTTP request and response attributes, grouped under the facet
 * name "http": method, URL, headers, status code, remote IP, user agent and similar.
 */
namespace Autodesk.Http
{
    public static class HttpFacet
    {
        public static readonly string FacetName = "http";
        public static readonly string FormParams = "http_form_params";
        public static readonly string Method = "http_method";
        /// <summary>
        /// OriginServer and SourceService lack the http_ prefix that the other attribute keys
        /// carry.
        /// </summary>
        public static readonly string OriginServer = "origin_server";
        public static readonly string RemoteIp = "http_remoteip";
        public static readonly string RequestHeaders = "http_request_headers";
        public static readonly string RequestId = "http_request_id";
        public static readonly string RequestLength = "http_request_len";
        public static readonly string ResponseCode = "http_response_code";
        public static readonly string ResponseHeaders = "http_response_headers";
        public static readonly string UserAgent = "http_user_agent";
        public static readonly string Url = "http_url";
        public static readonly string Version = "http_version";

        public static readonly string SourceService = "source_service";
    }
}
