/*
 * Exposes the id returned when a storage location is created.
 */
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class CreateStorageResponse : JsonApiResponse
    {
        public string Id { get; set; }

    }
}
