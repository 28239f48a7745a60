/*
 * Pairs a request for one hub by its id with a response holding that hub and a response holding a
 * list of hubs.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    /// <summary>
    /// Derives straight from BaseRequest, so the hub id is the only locating field.
    /// </summary>
    public class GetHubRequest : BaseRequest
    {
        public string HubId { get; set; }
    }
    
    public class GetHubResponse : JsonApiResponse
    {
        public Hub Hub { get; set; }
    }

    public class GetHubsResponse: JsonApiResponse
    {
        public IReadOnlyCollection<Hub> Hubs { get; set; }
    }
}
