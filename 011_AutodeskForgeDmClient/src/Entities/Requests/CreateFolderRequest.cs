/*
 * Describes a new folder by its parent folder URN, its name and an optional request extension.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateFolderRequest : ProjectBasedRequest
    {
        public ForgeDmUrn ParentFolderUrn { get; set; }
        public string Name { get; set; }
        public RequestExtension Extension { get; set; }
    }
}
