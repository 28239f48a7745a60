/*
 * Asks for several items at once, given their id strings.
 */
using System.Collections.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class ListItemsRequest : ProjectBasedRequest
    {
        public IReadOnlyCollection<string> ItemIds { get; set; }
    }
}
