/*
 * Base for project requests that carry a JSON:API document body.
 */
using Autodesk.JsonApi.Model;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public abstract class DocumentBasedRequest : ProjectBasedRequest
    {
        public ApiDocument Document { get; set; }
    }
}
