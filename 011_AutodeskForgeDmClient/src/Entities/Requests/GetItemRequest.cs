/*
 * Fetches one item and can also ask for its path in the project.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public sealed class GetItemRequest : ItemBasedRequest
    {
        public bool? IncludePathInProject { get; set; }
        
    }
}
