/*
 * Renames the given item to the value in NewName.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class ImmutableRenameItemRequest : ItemBasedRequest
    {
        public string NewName { get; set; }
    }
}
