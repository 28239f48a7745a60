/*
 * Exposes the single item returned by an item lookup; the class is sealed.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public sealed class GetItemResponse : JsonApiResponse
    {
        public Item Item { get; set; }
    }
}
