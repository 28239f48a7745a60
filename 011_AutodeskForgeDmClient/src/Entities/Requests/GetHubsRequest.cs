/*
 * Lists hubs; Filters starts as an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetHubsRequest : BaseRequest
    {
        public IEnumerable<KeyValuePair<string, string[]>> Filters { get; set; } = Enumerable.Empty<KeyValuePair<string, string[]>>();
    }
}
