/*
 * Finds an item by Path, with the base folder URN held as a plain string, unlike the other URNs
 * here.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public sealed class GetItemByPathRequest : ItemBasedRequest
    { 
        public string Path { get; set; }

        public string BaseFolderUrn { get; set; }
        public bool? IncludePathInProject { get; set; }
        
    }
}
