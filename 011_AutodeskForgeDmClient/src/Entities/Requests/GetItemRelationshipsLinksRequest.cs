/*
 * Asks for an item's relationship links by project and item URN.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public sealed class GetItemRelationshipsLinksRequest : ItemBasedRequest
    {
    }
}
