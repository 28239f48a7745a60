/*
 * Names the item to delete through the inherited project and item URN.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class DeleteItemRequest : ItemBasedRequest
    {
    }
}
