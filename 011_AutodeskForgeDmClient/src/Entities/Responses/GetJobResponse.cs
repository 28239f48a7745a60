/*
 * Exposes a download job together with a redirected download id, which can stand beside the
 * extracted job.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetJobResponse : JsonApiResponse
    {
        public string RedirectedDownloadId { get; set; }

        /// <summary>
        /// Gets the extracted job.
        /// </summary>
        public DownloadJob Job { get; set; }
    }
}
