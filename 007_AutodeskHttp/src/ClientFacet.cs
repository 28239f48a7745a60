/*
 * Supplies fixed string names for client-side measurements, grouped under the facet name "client":
 * cache get and set timings, cache hits, request, marshalling and signing durations, retry counts
 * and runtime info collection.
 */
namespace Autodesk.Http
{
    public static class ClientFacet
    {
        public static string FacetName => "client";
 
        public static string CacheGetDuration => "client_cache_get";
        public static string CacheSetDuration => "client_cache_set";
        public static string CacheHit => "client_cache_hit";
        public static string RequestDuration => "client_request";
        public static string RequestMarshalDuration => "client_request_marshal";
        public static string RequestSigningDuration => "client_request_signing";
        public static string ResponseMarshalDuration => "client_response_marshal";
        public static string RetryCount => "client_retry_count";
        public static string RuntimeInfoDuration => "client_rx_collection";

    }
}
