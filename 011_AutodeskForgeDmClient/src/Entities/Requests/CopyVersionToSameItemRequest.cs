/*
 * Names the source URN for a copy within the same item, with a patch extension for the version and
 * optional references.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CopyVersionToSameItemRequest : ProjectBasedRequest
    {
        public ForgeDmUrn CopyFrom { get; set; }
        public PatchRequestExtension VersionExtension { get; set; }
        public IEnumerable<CreateVersionRef> Refs { get; set; }
    }
}
