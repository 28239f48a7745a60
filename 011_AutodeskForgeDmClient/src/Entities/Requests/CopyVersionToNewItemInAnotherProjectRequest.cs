/*
 * Describes a copy into a new item in another project: source project and version URN, destination
 * project and folder, and patch extensions. Both projects are plain strings here, since it derives
 * straight from BaseRequest.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CopyVersionToNewItemInAnotherProjectRequest : BaseRequest
    {
        public PatchRequestExtension VersionExtensionData { get; set; }
        public string CopyFromProject { get; set; }
        public ForgeDmUrn CopyFromVersionUrn { get; set; }
        public ForgeDmUrn DestinationFolderUrn { get; set; }
        public string DestinationProject { get; set; }
        public PatchRequestExtension ItemExtension { get; set; }
    }
}
