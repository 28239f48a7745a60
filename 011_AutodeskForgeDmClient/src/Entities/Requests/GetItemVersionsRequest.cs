/*
 * Lists an item's versions with an optional page number and limit, plus filters that start as an
 * empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public sealed class GetItemVersionsRequest : ItemBasedRequest
    {
        public int? PageNumber { get; set; }
        public int? PageLimit { get; set; }
        public IEnumerable<KeyValuePair<string, string[]>> Filters { get; set; } = Enumerable.Empty<KeyValuePair<string, string[]>>();
    }
}
