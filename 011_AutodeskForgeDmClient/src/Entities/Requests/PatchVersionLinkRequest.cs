/*
 * Fields to change on one link of a version, chosen by LinkId: an extension, MIME type, JSON:API
 * link and target resource.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.JsonApi.Model;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class PatchVersionLinkRequest : VersionBasedRequest
    {
        public string LinkId { get; set; }
        public PatchRequestExtension Extension { get; set; }
        public string MimeType { get; set; }
        public Link Link { get; set; }
        public LinkResource Resource { get; set; }
    }
}
