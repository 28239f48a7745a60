/*
 * Exposes a list of items that starts empty, never null, until it is assigned.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class ListItemsResponse : JsonApiResponse
    {
        public IReadOnlyCollection<Item> Items { get; set; } = new Item[0];

    }
}
