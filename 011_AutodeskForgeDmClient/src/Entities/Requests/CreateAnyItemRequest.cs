/*
 * Gathers the fields of the item-creation and copy requests into one shape: parent folder, names,
 * storage URN, copy source project and URN, refs and workflow.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateAnyItemRequest : ProjectBasedRequest
    {
        public ForgeDmUrn ParentFolderUrn { get; set; }
        public string VersionName { get; set; }
        public string ItemDisplayName { get; set; }
        public string StorageUrn { get; set; }
        /// <summary>
        /// Each extension has a plain form, as the create requests use, and a patch form, as the
        /// copy requests use.
        /// </summary>
        public RequestExtension ItemExtension { get; set; }
        public PatchRequestExtension PatchItemExtension { get; set; }
        public RequestExtension VersionExtension { get; set; }
        public PatchRequestExtension PatchVersionExtension { get; set; }
        public string CopyFromProject { get; set; }
        public ForgeDmUrn CopyFromUrn { get; set; }
        public IEnumerable<CreateVersionRef> Refs { get; set; }
        public Workflow Workflow { get; set; }
    }
}
