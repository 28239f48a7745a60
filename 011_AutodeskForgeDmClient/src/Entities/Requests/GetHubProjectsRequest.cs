/*
 * Lists a hub's projects with an optional page number and limit. Filters starts as an empty
 * sequence, so leaving it unset gives an empty sequence, not null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetHubProjectsRequest : BaseRequest
    {
        public string HubId { get; set; }

        public int? PageNumber { get; set; }

        public int? PageLimit { get; set; }

        public IEnumerable<KeyValuePair<string, string[]>> Filters { get; set; } = Enumerable.Empty<KeyValuePair<string, string[]>>();
    }
}
