/*
 * Names the resource URN to reference from the inherited folder, plus an optional request
 * extension.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateFolderRefRequest : FolderBasedRequest
    {
        public ForgeDmUrn ResourceUrn { get; set; }
        public RequestExtension Extension { get; set; }
    }
}
