/*
 * Input for adding a reference from the version at VersionUrn to ResourceUrn, with an extension.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateVersionRefRequest : VersionBasedRequest
    {
        public ForgeDmUrn ResourceUrn { get; set; }

        public RequestExtension Extension { get; set; }
    }
}
