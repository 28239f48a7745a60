/*
 * Tracks a download job by its id and a status kept as a string.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class DownloadJob
    {
        public string Id { get; set; }

        public string Status { get; set; }
    }
}
