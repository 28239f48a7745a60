/*
 * Exposes the single project returned by a project lookup.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetProjectResponse: JsonApiResponse
    {
        public Project Project { get; set; }
    }
}
