using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateItemRequest : BaseCreateItemRequest<RequestExtension>
    {
    }

    public class CreateItemWithCustomAttributesRequest : BaseCreateItemRequest<VersionRequestExtension>
    {
    }
    
    public abstract class BaseCreateItemRequest<TVersionRequestExtension> : ProjectBasedRequest
    {
        /// <summary>
        /// Parent folder of item and version to be created.
        /// </summary>
        public ForgeDmUrn ParentFolderUrn { get; set; }

        /// <summary>
        /// The display name of the first version created.
        /// </summary>
        public string VersionName { get; set; }

        /// <summary>
        /// The name displayed for the item
        /// </summary>
        public string ItemDisplayName { get; set; }

        /// <summary>
        /// The storage location of the item being created.
        /// </summary>
        public string StorageUrn { get; set; }

        /// <summary>
        /// Optional extension object for the item.
        /// </summary>
        public RequestExtension ItemExtension { get; set; }

        /// <summary>
        /// Optional extension object for the version.
        /// </summary>
        public TVersionRequestExtension VersionExtension { get; set; }

        /// <summary>
        /// Collection of references, can be null.
        /// </summary>
        public IEnumerable<CreateVersionRef> Refs { get; set; }

        /// <summary>
        /// The workflow associated with the new item. Can be null.
        /// </summary>
        public Workflow Workflow { get; set; }
    }


    public class CreateItemWithRefsRequest : CreateItemRequest
    {
    }
}
