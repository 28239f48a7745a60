/*
 * Asks for a folder's relationship links, given only the project and folder.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetFolderRelationshipsLinksRequest : FolderBasedRequest
    {
    }
}
