// Data classes the client interface names but no caller reads: each keeps its whole JSON in AdditionalProperties.
namespace Autodesk.ConstructionDocsV3.Generated.Client {
    /// <summary>
    /// Gives the data classes below their only member, so every JSON property they carry is read or
    /// written through the one dictionary.
    /// </summary>
    public abstract class ExtensibleData {
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// With no other members, serializing a new instance whose dictionary is empty writes {};
        /// after AdditionalProperties["name"] = "A" it writes {"name":"A"}.
        /// </summary>
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            // Created on first get, so entries can be added to a fresh request without assigning a
            // dictionary. After a null is set, the next get starts a new empty one.
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

    /// <summary>
    /// Callers fill a request by adding keys to AdditionalProperties. Responses are read back by
    /// key, with values typed as Newtonsoft.Json produced them.
    /// </summary>
    public class DocumentsQueryRequest : ExtensibleData { }

    public class DocumentsQueryResponse : ExtensibleData { }

    public class FoldersQueryRequest : ExtensibleData { }

    public class FoldersQueryResponse : ExtensibleData { }

    public class TopFoldersResponse : ExtensibleData { }

    public class EntitiesSearchRequest : ExtensibleData { }

    public class EntitiesSearchResponse : ExtensibleData { }

    public class EntitiesSearchStringFilter : ExtensibleData { }

    public class EntitiesSearchRangeFilter : ExtensibleData { }

    public class CreateVirtualFolderRequest : ExtensibleData { }

    public class CreateRootVirtualFolderRequest : ExtensibleData { }

    public class VirtualFolderResponse : ExtensibleData { }

    public class DocumentVersionsResponse : ExtensibleData { }

    public class DocumentsBatchGetRequest : ExtensibleData { }

    public class DocumentsBatchGetResponse : ExtensibleData { }

    public class FolderPermissionActionsBatchGetRequest : ExtensibleData { }

    public class FolderPermissionActionsBatchGetResponse : ExtensibleData { }

    public class DocumentPermissionsRequest : ExtensibleData { }

    public class DocumentPermissionsResponse : ExtensibleData { }

    public class FolderResponse : ExtensibleData { }

    /// <summary>
    /// Returned by both GetFolderAsync and FolderCreateAsync, and its fields are reached only by
    /// key.
    /// </summary>
    public class Folder : ExtensibleData { }

    public class FoldersBatchGetRequest : ExtensibleData { }

    public class FoldersBatchGetResponse : ExtensibleData { }

    public class BatchFolderRequest : ExtensibleData { }

    public class FoldersBatchDeleteResponse : ExtensibleData { }

    public class CreateFolderRequest : ExtensibleData { }
}
