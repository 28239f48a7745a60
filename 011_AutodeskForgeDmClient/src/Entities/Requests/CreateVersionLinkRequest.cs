/*
 * Describes a new link on the inherited version: an id for the link, a MIME type, an optional
 * extension, and the link and linked resource.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateVersionLinkRequest : VersionBasedRequest
    {
        public string NewLinkId { get; set; }
        public RequestExtension Extension { get; set; }
        public string MimeType { get; set; }

        public Link Link { get; set; }
        public LinkResource Resource { get; set; }
    }
}
