using System.Threading.Tasks;

namespace Autodesk.ConstructionDocsV3.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IConstructionDocsV3Client {
        System.Threading.Tasks.Task<DocumentsQueryResponse> DocumentsQueryAsync(System.Guid projectId, string folderUrn, DocumentsQueryRequest body);

        System.Threading.Tasks.Task<DocumentsQueryResponse> DocumentsQueryAsync(System.Guid projectId, string folderUrn, DocumentsQueryRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<FoldersQueryResponse> FoldersQueryAsync(System.Guid projectId, string folderUrn, FoldersQueryRequest body);

        System.Threading.Tasks.Task<FoldersQueryResponse> FoldersQueryAsync(System.Guid projectId, string folderUrn, FoldersQueryRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<TopFoldersResponse> TopFoldersAsync(System.Guid projectId, bool? includePermission, int? offset, int? limit);

        System.Threading.Tasks.Task<TopFoldersResponse> TopFoldersAsync(System.Guid projectId, bool? includePermission, int? offset, int? limit, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<EntitiesSearchResponse> EntitiesSearchAsync(System.Guid projectId, EntitiesSearchRequest body);

        System.Threading.Tasks.Task<EntitiesSearchResponse> EntitiesSearchAsync(System.Guid projectId, EntitiesSearchRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<VirtualFolderResponse> VirtualFolderCreateAsync(System.Guid projectId, CreateVirtualFolderRequest body);

        System.Threading.Tasks.Task<VirtualFolderResponse> VirtualFolderCreateAsync(System.Guid projectId, CreateVirtualFolderRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<VirtualFolderResponse> RootVirtualFolderCreateAsync(System.Guid projectId, CreateRootVirtualFolderRequest body);

        System.Threading.Tasks.Task<VirtualFolderResponse> RootVirtualFolderCreateAsync(System.Guid projectId, CreateRootVirtualFolderRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DocumentVersionsResponse> GetVersionsAsync(string projectId, string documentId, int? offset, int? limit);

        System.Threading.Tasks.Task<DocumentVersionsResponse> GetVersionsAsync(string projectId, string documentId, int? offset, int? limit, System.Threading.CancellationToken cancellationToken);


        System.Threading.Tasks.Task<DocumentsBatchGetResponse> BatchGetDocumentsAsync(string projectId, bool? includeTrashed, DocumentsBatchGetRequest body);

        System.Threading.Tasks.Task<DocumentsBatchGetResponse> BatchGetDocumentsAsync(string projectId, bool? includeTrashed, DocumentsBatchGetRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<FolderPermissionActionsBatchGetResponse> BatchGetFolderPermissionActionsAsync(string projectId, FolderPermissionActionsBatchGetRequest body);

        System.Threading.Tasks.Task<FolderPermissionActionsBatchGetResponse> BatchGetFolderPermissionActionsAsync(string projectId, FolderPermissionActionsBatchGetRequest body, System.Threading.CancellationToken cancellationToken);


        System.Threading.Tasks.Task<DocumentPermissionsResponse> BatchGetDocumentPermissionsAsync(string projectId, DocumentPermissionsRequest body);

        System.Threading.Tasks.Task<DocumentPermissionsResponse> BatchGetDocumentPermissionsAsync(string projectId, DocumentPermissionsRequest body, System.Threading.CancellationToken cancellationToken);


        System.Threading.Tasks.Task<FolderResponse> GetFoldersParentFoldersAsync(string projectId, string folderUrn);

        System.Threading.Tasks.Task<FolderResponse> GetFoldersParentFoldersAsync(string projectId, string folderUrn, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Folder> GetFolderAsync(string projectId, string folderUrn, bool? includeTrashed);

        System.Threading.Tasks.Task<Folder> GetFolderAsync(string projectId, string folderUrn, bool? includeTrashed, System.Threading.CancellationToken cancellationToken);


        System.Threading.Tasks.Task<FoldersBatchGetResponse> BatchGetFoldersAsync(string projectId, bool? includeTrashed, FoldersBatchGetRequest body);

        System.Threading.Tasks.Task<FoldersBatchGetResponse> BatchGetFoldersAsync(string projectId, bool? includeTrashed, FoldersBatchGetRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<FoldersBatchDeleteResponse> FolderDeleteAsync(System.Guid projectId, BatchFolderRequest body);

        System.Threading.Tasks.Task<FoldersBatchDeleteResponse> FolderDeleteAsync(System.Guid projectId, BatchFolderRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Folder> FolderCreateAsync(System.Guid projectId, CreateFolderRequest body);

        System.Threading.Tasks.Task<Folder> FolderCreateAsync(System.Guid projectId, CreateFolderRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<CreateStorageLocationResponse> CreateStorageLocationAsync(System.Guid projectId, CreateStorageLocationRequest body);

        System.Threading.Tasks.Task<CreateStorageLocationResponse> CreateStorageLocationAsync(System.Guid projectId, CreateStorageLocationRequest body, System.Threading.CancellationToken cancellationToken);
    }
}
