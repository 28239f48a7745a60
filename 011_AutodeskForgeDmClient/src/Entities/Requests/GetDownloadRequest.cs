/*
 * Asks for one download by its id within a project.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetDownloadRequest : ProjectBasedRequest
    {
        public string DownloadId { get; set; }
    }
}
