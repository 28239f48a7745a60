/*
 * Asks for the downloads of the given version.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetVersionDownloadsRequest : VersionBasedRequest
    {
    }
}
