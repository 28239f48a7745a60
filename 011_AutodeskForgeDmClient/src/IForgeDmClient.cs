/*
 * Declares the asynchronous operations of a data-management client. They read and patch folders,
 * items, versions, hubs and projects, and manage refs and links between them. Others create
 * storage, items, versions and folders, and run download jobs, health checks and generic commands.
 * Each operation returns a task of a typed response and takes an optional cancellation token that
 * defaults to none. The interface extends IDisposable, so the holder of a client disposes it when
 * done.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Forge.Dm.Client.Entities.Responses;
using Autodesk.Http.Fluent;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client
{
    /// <summary>
    /// Client of the data-management service (hubs, projects, folders, items, versions and their relationships).
    /// </summary>
    public interface IForgeDmClient : IDisposable
    {
        /// <summary>
        /// GetFolder, GetItemParentFolder and GetFolderParent share GetFolderResponse.
        /// GetFolderParent takes the same GetFolderRequest as GetFolder, so one request value can
        /// serve both calls.
        /// </summary>
        Task<GetFolderResponse> GetFolder(GetFolderRequest request, CancellationToken ctx = default);

        Task<GetFolderContentsResponse> GetFolderContents(GetFolderContentsRequest request, CancellationToken ctx = default);

        Task<PatchFolderResponse> PatchFolder(PatchFolderRequest request, CancellationToken ctx = default);

        Task<GetItemResponse> GetItem(GetItemRequest request, CancellationToken ctx = default);

        /// <summary>
        /// Yields the same GetItemResponse as GetItem and GetVersionItem, so callers can handle all
        /// three results alike.
        /// </summary>
        Task<GetItemResponse> GetItemByPath(GetItemByPathRequest request, CancellationToken ctx = default);

        /// <summary>
        /// The tip comes back as a GetVersionResponse, the type GetVersion returns.
        /// </summary>
        Task<GetVersionResponse> GetItemVersionTip(GetItemVersionTipRequest request, CancellationToken ctx = default);

        Task<GetVersionsResponse> GetItemVersions(GetItemVersionsRequest request, CancellationToken ctx = default);

        Task<GetFolderResponse> GetItemParentFolder(GetItemParentFolderRequest request, CancellationToken ctx = default);

        Task<GetLinksResponse> GetItemRelationshipsLinks(GetItemRelationshipsLinksRequest request, CancellationToken ctx = default);

        Task<PatchItemResponse> PatchItem(PatchItemRequest request, CancellationToken ctx = default);

        /// <summary>
        /// Each resource has two shapes: the Refs methods return GetRefsEntitiesResponse and the
        /// RelationshipsRefs methods return GetRefsResponse, for folders, items and versions alike.
        /// </summary>
        Task<GetRefsEntitiesResponse> GetFolderRefs(GetFolderRefsRequest request, CancellationToken ctx = default);

        Task<GetRefsResponse> GetFolderRelationshipsRefs(GetFolderRelationshipsRefsRequest request, CancellationToken ctx = default);

        Task<GetLinksResponse> GetFolderRelationshipsLinks(GetFolderRelationshipsLinksRequest request, CancellationToken ctx = default);

        Task<GetRefsEntitiesResponse> GetItemRefs(GetItemRefsRequest request, CancellationToken ctx = default);

        Task<GetRefsResponse> GetItemRelationshipsRefs(GetItemRelationshipsRefsRequest request, CancellationToken ctx = default);

        /// <summary>
        /// The create-ref and create-link methods return EmptyResponse rather than an entity type.
        /// </summary>
        Task<EmptyResponse> CreateFolderRef(CreateFolderRefRequest request, CancellationToken ctx = default);

        Task<EmptyResponse> CreateItemRef(CreateItemRefRequest request, CancellationToken ctx = default);

        Task<EmptyResponse> CreateVersionRef(CreateVersionRefRequest request, CancellationToken ctx = default);

        Task<EmptyResponse> CreateVersionLink(CreateVersionLinkRequest request, CancellationToken ctx = default);

        Task<PatchVersionLinkResponse> PatchVersionLink(PatchVersionLinkRequest request, CancellationToken ctx = default);

        Task<GetRefsEntitiesResponse> GetVersionRefs(GetVersionRefsRequest request, CancellationToken ctx = default);

        Task<GetRefsResponse> GetVersionRelationshipsRefs(GetVersionRelationshipsRefsRequest request, CancellationToken ctx = default);

        Task<GetVersionResponse> GetVersion(GetVersionRequest request, CancellationToken ctx = default);

        Task<GetItemResponse> GetVersionItem(GetVersionItemRequest request, CancellationToken ctx = default);

        Task<GetLinksResponse> GetVersionRelationshipsLinks(GetVersionRelationshipsLinksRequest request, CancellationToken ctx = default);

        Task<GetVersionDownloadFormatsResponse> GetVersionDownloadFormats(GetVersionDownloadFormatsRequest request, CancellationToken ctx = default);

        /// <summary>
        /// Returns the untyped JsonApiResponse, like the health checks, SearchFolder and the
        /// non-generic ExecuteCommand.
        /// </summary>
        Task<JsonApiResponse> GetVersionDownloads(GetVersionDownloadsRequest request, CancellationToken ctx = default);

        Task<PatchVersionResponse> PatchVersion(PatchVersionRequest request, CancellationToken ctx = default);

        /// <summary>
        /// GetHubs and GetHub pair a list response with a single one, as do GetHubProjects and
        /// GetHubProject. GetProjectHub returns the same GetHubResponse as GetHub.
        /// </summary>
        Task<GetHubsResponse> GetHubs(GetHubsRequest request, CancellationToken ctx = default);

        Task<GetHubResponse> GetHub(GetHubRequest request, CancellationToken ctx = default);

        Task<GetProjectsResponse> GetHubProjects(GetHubProjectsRequest request, CancellationToken ctx = default);

        Task<GetProjectResponse> GetHubProject(GetHubProjectRequest request, CancellationToken ctx = default);

        Task<GetFoldersResponse> GetHubProjectTopFolders(GetHubProjectTopFoldersRequest request, CancellationToken ctx = default);

        Task<GetHubResponse> GetProjectHub(GetProjectHubRequest request, CancellationToken ctx = default);

        Task<GetFolderResponse> GetFolderParent(GetFolderRequest request, CancellationToken ctx = default);

        Task<CreateStorageResponse> CreateStorage(CreateStorageRequest request, CancellationToken ctx = default);

        /// <summary>
        /// Each kind has two creation routes. The Any methods take their own request types, the
        /// NoProcessing methods take CreateItemRequest and CreateVersionRequest, and both routes
        /// share a response type.
        /// </summary>
        Task<CreateItemResponse> CreateAnyItem(CreateAnyItemRequest request, CancellationToken ctx = default);

        Task<CreateItemResponse> CreateNoProcessingItem(CreateItemRequest request, CancellationToken ctx = default);

        Task<CreateVersionResponse> CreateAnyVersion(CreateAnyVersionRequest request, CancellationToken ctx = default);

        Task<CreateVersionResponse> CreateNoProcessingVersion(CreateVersionRequest request, CancellationToken ctx = default);

        /// <summary>
        /// CreateDownloadJob, GetJob and GetDownload each take and return their own types, so a job
        /// and its download are fetched by separate calls.
        /// </summary>
        Task<CreateDownloadJobResponse> CreateDownloadJob(CreateDownloadJobRequest request, CancellationToken ctx = default);

        Task<GetJobResponse> GetJob(GetJobRequest request, CancellationToken ctx = default);

        Task<GetDownloadResponse> GetDownload(GetDownloadRequest request, CancellationToken ctx = default);

        /// <summary>
        /// The health checks take no request; only the cancellation token is passed.
        /// </summary>
        Task<JsonApiResponse> GetDataHealth(CancellationToken ctx = default);

        Task<JsonApiResponse> GetCacheHealth(CancellationToken ctx = default);

        Task<JsonApiResponse> GetProjectHealth(CancellationToken ctx = default);

        Task<JsonApiResponse> GetStreamingHealth(CancellationToken ctx = default);

        Task<JsonApiResponse> GetStreamingCacheHealth(CancellationToken ctx = default);

        Task<JsonApiResponse> SearchFolder(SearchRequest request, CancellationToken ctx = default);

        Task<CreateFolderResponse> CreateFolder(CreateFolderRequest request, CancellationToken ctx = default);

        Task<JsonApiResponse> ExecuteCommand(CommandRequest request, CancellationToken ctx = default);

        /// <summary>
        /// The new() constraint lets an implementation construct the response type itself before
        /// filling it.
        /// </summary>
        Task<TResponse> ExecuteCommand<TResponse>(CommandRequest request, CancellationToken ctx = default)
            where TResponse : JsonApiResponse, new();

        /// <summary>
        /// The only operation that returns a StreamResponse.
        /// </summary>
        Task<StreamResponse> CreateDownloadStreaming(CreateStreamingRequest request, CancellationToken ctx = default);
    }
}
