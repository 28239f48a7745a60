/*
 * Exposes the download format strings offered for a version.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetVersionDownloadFormatsResponse : JsonApiResponse
    {
        public IReadOnlyCollection<string> Formats { get; set; }
    }
}
