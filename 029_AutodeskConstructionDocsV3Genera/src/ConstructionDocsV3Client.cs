/*
 * Wraps each documents-service operation in a pair of methods. The one without a token passes
 * CancellationToken.None to the one with a token, which builds a relative route and hands it to
 * the single SendAsync. SendAsync serializes any body to JSON with the shared settings, sends the
 * request and turns the response text into the requested type. Path values go through Escape and
 * optional query values through Query, while Guid project ids enter routes in their default
 * hyphenated form. Every call shares the injected HttpClient and the one settings object, so a
 * change to either affects all operations.
 */
namespace Autodesk.ConstructionDocsV3.Generated.Client {
    /// <summary>
    /// HTTP client of the documents service; relative routes resolve against the HttpClient's BaseAddress.
    /// A non-success status throws HttpRequestException carrying the status code.
    /// </summary>
    public class ConstructionDocsV3Client : IConstructionDocsV3Client {
        /// <summary>
        /// Kept for the client's lifetime and never disposed here, so the caller owns its
        /// configuration, base address and disposal.
        /// </summary>
        private readonly System.Net.Http.HttpClient _httpClient;

        /// <summary>
        /// No null check: a null client only fails at the first SendAsync, with a
        /// NullReferenceException.
        /// </summary>
        public ConstructionDocsV3Client(System.Net.Http.HttpClient httpClient) {
            _httpClient = httpClient;
        }

        /// <summary>
        /// One instance per client, used both to write request bodies and to read responses. A
        /// change made to it applies to every later call.
        /// </summary>
        public Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get; } = new Newtonsoft.Json.JsonSerializerSettings();

        /// <summary>
        /// Overloads without a token pass CancellationToken.None, so such a call ends only by
        /// completing, by failing or by the HttpClient's own timeout.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentsQueryResponse> DocumentsQueryAsync(System.Guid projectId, string folderUrn, DocumentsQueryRequest body) => DocumentsQueryAsync(projectId, folderUrn, body, System.Threading.CancellationToken.None);

        /// <summary>
        /// The folder urn is escaped as one path segment, so ':' and '/' inside it become %3A and
        /// %2F; for example, urn:a:b is sent as urn%3Aa%3Ab.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentsQueryResponse> DocumentsQueryAsync(System.Guid projectId, string folderUrn, DocumentsQueryRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<DocumentsQueryResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/folders/{Escape(folderUrn)}/documents/query", body, cancellationToken);

        public System.Threading.Tasks.Task<FoldersQueryResponse> FoldersQueryAsync(System.Guid projectId, string folderUrn, FoldersQueryRequest body) => FoldersQueryAsync(projectId, folderUrn, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<FoldersQueryResponse> FoldersQueryAsync(System.Guid projectId, string folderUrn, FoldersQueryRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<FoldersQueryResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/folders/{Escape(folderUrn)}/folders/query", body, cancellationToken);

        public System.Threading.Tasks.Task<TopFoldersResponse> TopFoldersAsync(System.Guid projectId, bool? includePermission, int? offset, int? limit) => TopFoldersAsync(projectId, includePermission, offset, limit, System.Threading.CancellationToken.None);

        /// <summary>
        /// Null arguments are left out of the query. For example, includePermission true, offset
        /// null and limit 50 give folders/top?includePermission=true&amp;limit=50.
        /// </summary>
        public System.Threading.Tasks.Task<TopFoldersResponse> TopFoldersAsync(System.Guid projectId, bool? includePermission, int? offset, int? limit, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<TopFoldersResponse>(System.Net.Http.HttpMethod.Get, $"projects/{projectId}/folders/top" + Query(("includePermission", includePermission), ("offset", offset), ("limit", limit)), null, cancellationToken);

        public System.Threading.Tasks.Task<EntitiesSearchResponse> EntitiesSearchAsync(System.Guid projectId, EntitiesSearchRequest body) => EntitiesSearchAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<EntitiesSearchResponse> EntitiesSearchAsync(System.Guid projectId, EntitiesSearchRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<EntitiesSearchResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/entities/search", body, cancellationToken);

        public System.Threading.Tasks.Task<VirtualFolderResponse> VirtualFolderCreateAsync(System.Guid projectId, CreateVirtualFolderRequest body) => VirtualFolderCreateAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<VirtualFolderResponse> VirtualFolderCreateAsync(System.Guid projectId, CreateVirtualFolderRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<VirtualFolderResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/virtual-folders", body, cancellationToken);

        /// <summary>
        /// The root variant posts to virtual-folders/root with its own request type; both variants
        /// return VirtualFolderResponse.
        /// </summary>
        public System.Threading.Tasks.Task<VirtualFolderResponse> RootVirtualFolderCreateAsync(System.Guid projectId, CreateRootVirtualFolderRequest body) => RootVirtualFolderCreateAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<VirtualFolderResponse> RootVirtualFolderCreateAsync(System.Guid projectId, CreateRootVirtualFolderRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<VirtualFolderResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/virtual-folders/root", body, cancellationToken);

        /// <summary>
        /// Unlike the Guid-taking operations, this and the later string project ids pass through
        /// Escape. A null id therefore becomes an empty segment, as in projects//documents/...,
        /// instead of raising an exception.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentVersionsResponse> GetVersionsAsync(string projectId, string documentId, int? offset, int? limit) => GetVersionsAsync(projectId, documentId, offset, limit, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<DocumentVersionsResponse> GetVersionsAsync(string projectId, string documentId, int? offset, int? limit, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<DocumentVersionsResponse>(System.Net.Http.HttpMethod.Get, $"projects/{Escape(projectId)}/documents/{Escape(documentId)}/versions" + Query(("offset", offset), ("limit", limit)), null, cancellationToken);

        public System.Threading.Tasks.Task<DocumentsBatchGetResponse> BatchGetDocumentsAsync(string projectId, bool? includeTrashed, DocumentsBatchGetRequest body) => BatchGetDocumentsAsync(projectId, includeTrashed, body, System.Threading.CancellationToken.None);

        /// <summary>
        /// The query is appended after the path. includeTrashed false still sends
        /// ?includeTrashed=false, while null sends no query at all.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentsBatchGetResponse> BatchGetDocumentsAsync(string projectId, bool? includeTrashed, DocumentsBatchGetRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<DocumentsBatchGetResponse>(System.Net.Http.HttpMethod.Post, $"projects/{Escape(projectId)}/documents/batch-get" + Query(("includeTrashed", includeTrashed)), body, cancellationToken);

        public System.Threading.Tasks.Task<FolderPermissionActionsBatchGetResponse> BatchGetFolderPermissionActionsAsync(string projectId, FolderPermissionActionsBatchGetRequest body) => BatchGetFolderPermissionActionsAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<FolderPermissionActionsBatchGetResponse> BatchGetFolderPermissionActionsAsync(string projectId, FolderPermissionActionsBatchGetRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<FolderPermissionActionsBatchGetResponse>(System.Net.Http.HttpMethod.Post, $"projects/{Escape(projectId)}/folders/permission-actions/batch-get", body, cancellationToken);

        public System.Threading.Tasks.Task<DocumentPermissionsResponse> BatchGetDocumentPermissionsAsync(string projectId, DocumentPermissionsRequest body) => BatchGetDocumentPermissionsAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<DocumentPermissionsResponse> BatchGetDocumentPermissionsAsync(string projectId, DocumentPermissionsRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<DocumentPermissionsResponse>(System.Net.Http.HttpMethod.Post, $"projects/{Escape(projectId)}/documents/permissions/batch-get", body, cancellationToken);

        public System.Threading.Tasks.Task<FolderResponse> GetFoldersParentFoldersAsync(string projectId, string folderUrn) => GetFoldersParentFoldersAsync(projectId, folderUrn, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<FolderResponse> GetFoldersParentFoldersAsync(string projectId, string folderUrn, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<FolderResponse>(System.Net.Http.HttpMethod.Get, $"projects/{Escape(projectId)}/folders/{Escape(folderUrn)}/parents", null, cancellationToken);

        public System.Threading.Tasks.Task<Folder> GetFolderAsync(string projectId, string folderUrn, bool? includeTrashed) => GetFolderAsync(projectId, folderUrn, includeTrashed, System.Threading.CancellationToken.None);

        /// <summary>
        /// With includeTrashed null, the request carries no includeTrashed parameter at all.
        /// </summary>
        public System.Threading.Tasks.Task<Folder> GetFolderAsync(string projectId, string folderUrn, bool? includeTrashed, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<Folder>(System.Net.Http.HttpMethod.Get, $"projects/{Escape(projectId)}/folders/{Escape(folderUrn)}" + Query(("includeTrashed", includeTrashed)), null, cancellationToken);

        public System.Threading.Tasks.Task<FoldersBatchGetResponse> BatchGetFoldersAsync(string projectId, bool? includeTrashed, FoldersBatchGetRequest body) => BatchGetFoldersAsync(projectId, includeTrashed, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<FoldersBatchGetResponse> BatchGetFoldersAsync(string projectId, bool? includeTrashed, FoldersBatchGetRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<FoldersBatchGetResponse>(System.Net.Http.HttpMethod.Post, $"projects/{Escape(projectId)}/folders/batch-get" + Query(("includeTrashed", includeTrashed)), body, cancellationToken);

        public System.Threading.Tasks.Task<FoldersBatchDeleteResponse> FolderDeleteAsync(System.Guid projectId, BatchFolderRequest body) => FolderDeleteAsync(projectId, body, System.Threading.CancellationToken.None);

        /// <summary>
        /// Deletion is a POST to the batch-delete route with the request in the body, not an HTTP
        /// DELETE.
        /// </summary>
        public System.Threading.Tasks.Task<FoldersBatchDeleteResponse> FolderDeleteAsync(System.Guid projectId, BatchFolderRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<FoldersBatchDeleteResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/folders/batch-delete", body, cancellationToken);

        public System.Threading.Tasks.Task<Folder> FolderCreateAsync(System.Guid projectId, CreateFolderRequest body) => FolderCreateAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<Folder> FolderCreateAsync(System.Guid projectId, CreateFolderRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<Folder>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/folders", body, cancellationToken);

        public System.Threading.Tasks.Task<CreateStorageLocationResponse> CreateStorageLocationAsync(System.Guid projectId, CreateStorageLocationRequest body) => CreateStorageLocationAsync(projectId, body, System.Threading.CancellationToken.None);

        public System.Threading.Tasks.Task<CreateStorageLocationResponse> CreateStorageLocationAsync(System.Guid projectId, CreateStorageLocationRequest body, System.Threading.CancellationToken cancellationToken) =>
            SendAsync<CreateStorageLocationResponse>(System.Net.Http.HttpMethod.Post, $"projects/{projectId}/storage", body, cancellationToken);

        /// <summary>
        /// The single path of every operation: build a relative request, add JSON content only when
        /// a body exists, then parse the response text only after the status check passes.
        /// </summary>
        private async System.Threading.Tasks.Task<T> SendAsync<T>(System.Net.Http.HttpMethod method, string relativeUrl, object body, System.Threading.CancellationToken cancellationToken) {
            // The Uri is marked relative, so an absolute string here throws UriFormatException
            // instead of going around BaseAddress.
            using var request = new System.Net.Http.HttpRequestMessage(method, new System.Uri(relativeUrl, System.UriKind.Relative));
            request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            // GET operations pass null, so they send no content and no Content-Type header.
            if (body != null) {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings);
                request.Content = new System.Net.Http.StringContent(json, System.Text.Encoding.UTF8, "application/json");
            }
            // ResponseHeadersRead returns once the headers arrive and the body is read below. The
            // using disposes the response even when the status check throws.
            using var response = await _httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            // The check comes before any read, so the text of an error response is never read or
            // handed to the caller.
            response.EnsureSuccessStatusCode();
            // The same token also covers reading the body, not only sending the request.
            string content = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            // Empty response text yields null, the default of T, rather than an exception.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(content, JsonSerializerSettings);
        }

        /// <summary>
        /// A null value becomes an empty segment. All reserved characters, including '/', '?' and
        /// '#', are percent-encoded so that the value stays one segment.
        /// </summary>
        private static string Escape(string value) => System.Uri.EscapeDataString(value ?? string.Empty);

        /// <summary>
        /// Keeps the pairs in the order given, so the query order matches the argument order.
        /// </summary>
        private static string Query(params (string Name, object Value)[] parameters) {
            var parts = new System.Collections.Generic.List<string>();
            foreach (var (name, value) in parameters) {
                if (value != null) {
                    // Booleans are written in lowercase, because Convert.ToString would give True
                    // or False. Other values use the invariant culture, so 1234 stays 1234
                    // whatever the thread's culture is.
                    string text = value is bool b ? (b ? "true" : "false") : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                    // Only the value is escaped; the name is written exactly as given.
                    parts.Add(name + "=" + System.Uri.EscapeDataString(text));
                }
            }
            // When every value is null the result is empty, so no bare '?' ends up on the route.
            return parts.Count == 0 ? string.Empty : "?" + string.Join("&", parts);
        }
    }
}
