/*
 * Names the source URN and target parent folder for a copy into a new item, with separate patch
 * extensions for item and version.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CopyVersionToNewItemRequest: ProjectBasedRequest
    {
        public ForgeDmUrn CopyFrom { get; set; }
        public ForgeDmUrn ParentFolderUrn { get; set; }
        public PatchRequestExtension ItemExtension { get; set; }
        public PatchRequestExtension VersionExtension { get; set; }
    }
}
