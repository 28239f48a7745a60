/*
 * Centralizes HTTP header name strings, covering standard, CORS, forwarding and custom x-ads-
 * context headers, and offers helpers built on them. The helpers copy a dictionary onto a request,
 * pull every x-ads- header out of a header collection, and shape ETag and product strings into
 * valid header values. FormatProductInformation relies on HttpCharacters to replace characters
 * that are not allowed in an HTTP token.
 */
using Autodesk.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Http
{
    public static class HeaderNames
    {
        public static string Accept => "Accept";
        public static string AccessControlAllowHeaders => "Access-Control-Allow-Headers";
        public static string AccessControlAllowMethods => "Access-Control-Allow-Methods";
        public static string AccessControlAllowOrigin => "Access-Control-Allow-Origin";
        public static string AccessControlMaxAge => "Access-Control-Max-Age";
        public static string AccessControlRequestHeaders => "Access-Control-Request-Headers";
        public static string AccessControlRequestMethod => "Access-Control-Request-Method";
        public static string Authorization => "Authorization";
        public static string CacheControl => "Cache-Control";
        public static string ContentDisposition => "Content-Disposition";
        public static string ContentEncoding => "Content-Encoding";
        public static string ContentLanguage => "Content-Language";
        public static string ContentLength => "Content-Length";
        public static string ContentLocation => "Content-Location";
        public static string ContentMd5 => "Content-MD5";
        public static string ContentRange => "Content-Range";
        public static string ContentType => "Content-Type";
        public static string ETag => "ETag";
        public static string Expires => "Expires";
        public static string Location => "Location";
        public static string MaxDataServiceVersion => "MaxDataServiceVersion";
        public static string MinDataServiceVersion => "MinDataServiceVersion";
        public static string NoCache => "no-cache";
        public static string Origin => "Origin";
        public static string Pragma => "Pragma";
        public static string RetryAfter => "Retry-After";
        public static string Server => "Server";
        public static string UserAgent => "User-Agent";
        public static string XAdsContextCall => "x-ads-ctx-call";
        public static string XAdsContextJob => "x-ads-ctx-job";
        public static string XAdsContextIdentity => "x-ads-ctx-identity";
        public static string XAdsContextSession => "x-ads-ctx-session";
        public static string XAdsConsumerSource => "x-ads-consumer-src";
        public static string XAdsContextTenant => "x-ads-ctx-tenant";
        public static string XAdsContextUser => "x-ads-ctx-user";
        public static string XAdsCorrelationId => "x-ads-correlation-id";
        /// <summary>
        /// This is the prefix shared by the x-ads- names above; GetXAdsHeaders matches on it while
        /// ignoring case.
        /// </summary>
        public static string XAdsPrefix => "x-ads-";
        public static string XAdsRequestId => "x-ads-request-id";
        public static string XAdsAcmNamespace => "x-ads-acm-namespace";
        public static string XAdsAcmRelatedSubjects => "x-ads-acm-relatedsubjects";
        public static string XForwardedFor => "X-Forwarded-For";
        public static string XForwardedPort => "X-Forwarded-Port";
        public static string XForwardedProto => "X-Forwarded-Proto";
        public static string XPoweredBy => "X-Powered-By";

        public static void ApplyHeaders(RestRequest request, IDictionary<string, string> headers)
        {
            request.IsNotNull("rest service request");
            headers.IsNotNull(nameof(headers));

            // Each entry is set by key through the request's Headers indexer rather than added as
            // a new value.
            foreach (KeyValuePair<string, string> header in headers)
            {
                request.Headers[header.Key] = header.Value;
            }
        }

        public static IDictionary<string, string> GetXAdsHeaders(System.Net.Http.Headers.HttpHeaders headers)
        {
            headers.IsNotNull(nameof(headers));

            // Keys match case-insensitively, so "X-ADS-Request-Id" is picked up; a header with
            // several values becomes one comma-joined string, e.g. values "a" and "b" give "a,b".
            return headers.Where(x => x.Key.StartsWith(XAdsPrefix, StringComparison.OrdinalIgnoreCase)).ToDictionary(x => x.Key, x => string.Join(",", x.Value));
        }
        public static string FormatETag(string value)
        {
            value.IsNotNullOrWhitespace(nameof(value));

            // Strips every double quote and wraps the rest in one pair: both abc and "abc" become
            // "abc", and a"b becomes "ab".
            return "\"" + value.Replace("\"", string.Empty) + "\"";
        }

        public static string FormatProductInformation(string value)
        {
            value.IsNotNullOrWhitespace("product info");
            // Whitespace runs collapse to a single dot before invalid token characters become
            // underscores: My App (beta) becomes My.App.(beta) and then My.App._beta_.
            value = Regex.Replace(value, "\\s+", ".");
            value = HttpCharacters.ReplaceInvalidTokenCharacters(value, '_');
            return value;
        }
    }
}
