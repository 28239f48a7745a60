/*
 * Exposes the read-only collection of link contents returned for a links lookup.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetLinksResponse : JsonApiResponse
    {
        public IReadOnlyCollection<LinkContents> Links { get; set; }
    }
}
