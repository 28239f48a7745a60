using System.Net.Http;

namespace Autodesk.Forge.Dm.Client
{
    public static class Constants
    {
        /// <summary>
        /// This header can be used by this client to add an id to the
        /// request's headers. 
        /// <para>
        /// Tip: use this header if there are issues to find the request in logging. 
        /// As id, a <c>Guid</c> string is usually a good choice. 
        /// </para>
        /// <para>
        /// For more information on how it can be used:
        /// <see cref="HttpRequestMessage.Properties"/>
        /// </para>
        /// </summary>
        public static readonly string RequestIdHeader = "x-request-id";

        /// <summary>
        /// Based on this header DM VS can respond with other DM data.
        /// </summary>
        public static readonly string ImpersonatedUserIdHeader = "x-user-id";

        /// <summary>
        /// Based on this header Authentication VS can respond with other AUTH data.
        /// </summary>
        public static readonly string ImpersonatedClientIdHeader = "x-client-id";

        /// <summary>
        /// This header requests the server to optimize long-term caching.
        /// <para>
        /// Must be used in conjunction with client credentials authentication
        /// (not 3-legged per-user OAuth token authentication).
        /// </para>
        /// <para>
        /// If sent with a per-user OAuth token authentication, the header will
        /// be ignored by the server.
        /// </para>
        /// </summary>
        public static readonly string IgnoreImpersonatedUserIdOnCachingHeader
            = "x-ads-caching-ignore-oxygen-id";

        /// <summary>
        /// Retrieve the original unique string to identify the Team Hub
        /// extensions.
        /// <para>Keep in mind that the HubsType is <c>hubs</c> 
        /// but the TeamHubExtensionType is <c>hubs:autodesk.core:Hub</c>
        /// </para>
        /// </summary>
        public static readonly string TeamHubExtensionType = "hubs:autodesk.core:Hub";

        /// <summary>
        /// The HUB type string
        /// </summary>
        public static readonly string HubsType = "hubs";

        /// <summary>
        /// The PROJECT type string
        /// </summary>
        public static readonly string ProjectsType = "projects";

        /// <summary>
        /// The FOLDER type string
        /// </summary>
        public static readonly string FoldersType = "folders";

        /// <summary>
        /// The ITEM type string
        /// </summary>
        public static readonly string ItemsType = "items";

        /// <summary>
        /// The VERSION type string
        /// </summary>
        public static readonly string VersionsType = "versions";

        /// <summary>
        /// Filter attributes must be URL-encoded
        /// </summary>
        public static readonly string ExtensionTypeFilter = "filter[extension.type]";

        public static readonly string IdFilter = "filter[id]";

        public static readonly string TypeFilter = "filter[type]";

        public static readonly string MetaKey = "meta";
        public static readonly string ExtensionKey = "extension";
        public static readonly string ExtensionDataKey = "data";
        public static readonly string ExtensionTypeKey = "type";
        public static readonly string ExtensionVersionKey = "version";
        public static readonly string ExtensionSchemaKey = "schema";

        /// <summary>
        /// Page count parameter
        /// </summary>
        public static readonly string PageParamsNumberKey = "page[number]";
        public static readonly string PageParamsLimitKey = "page[limit]";
        /// <summary>
        /// Page count parameter
        /// </summary>
        public static readonly string PageParamsAltNumberKey = "page%5Bnumber%5D";
        public static readonly string PageParamsAltLimitKey = "page%5Blimit%5D";

        // version specific keys
        /// <summary>
        /// Links to versions in the response data indicate the webview definition.
        /// A list of webviews for a particular version.
        /// <para>
        /// <b>Required Scopes: </b> <c>code:all</c> <c>data:read</c> <c>data:write</c>
        /// </para>
        /// </summary>
        public static readonly string WebViewKey = "webView";

        /// <summary>
        /// Links to versions in the response data indicate the NamingStandard definition.
        /// A list of NamingStandardIds of a particular version.
        /// </summary>
        public static readonly string NamingStandardIdsKey = "namingStandardIds";

        /// <summary>
        /// Links to versions in the response data may indicate the conformity status.
        /// Returns the equal set of NamingStandard conformity items, based on the
        /// filter parameters.
        /// <para>
        /// conformingStatus accept values 
        /// <b> 'conforming' | 'non-conforming' | 'a' (for all)</b>
        /// </para>
        /// <para>
        /// namingStandardIds accepts a comma separated string of Ids
        /// </para>
        /// <para>
        /// <b>Required Scopes: </b> <c>code:all</c> <c>data:read</c> <c>data:write</c>
        /// </para>
        /// </summary>
        public static readonly string ConformingStatusKey = "conformingStatus";

        /// <summary>
        /// Links to versions in the response data may indicate the storage location details.
        /// <para>
        /// Query parameter is <c>include=storage</c>
        /// </para>
        /// <para>
        /// <b>Required Scopes: </b> <c>code:all</c> <c>data:read</c> <c>data:write</c>
        /// </para>
        /// </summary>
        public static readonly string StorageKey = "storage";

        public static readonly int MaxBatchSize = 50;
    }
}
