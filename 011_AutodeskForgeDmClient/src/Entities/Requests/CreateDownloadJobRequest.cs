/*
 * Names the version URN to download and the requested format string on a project-based request.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateDownloadJobRequest : ProjectBasedRequest
    {
        public string Format { get; set; }
        public ForgeDmUrn VersionUrn { get; set; }
    }
}
