/*
 * Exposes the download information returned for a download lookup.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetDownloadResponse : JsonApiResponse
    {
        public Download DownloadInfo { get; set; }
    }
}
