/*
 * Asks for the item that the given version belongs to.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetVersionItemRequest : VersionBasedRequest
    {
    }
}
