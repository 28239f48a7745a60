/*
 * Names a source version URN and an existing destination item, plus optional patch extension data,
 * within the inherited project-based request.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CopyVersionToExistingItemRequest : ProjectBasedRequest
    {
        public PatchRequestExtension VersionExtensionData { get; set; }
        public ForgeDmUrn CopyFrom { get; set; }
        public ForgeDmUrn DestinationItem { get; set; }
    }
}
