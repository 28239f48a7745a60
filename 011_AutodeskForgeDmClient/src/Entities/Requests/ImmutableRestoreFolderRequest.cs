/*
 * Restores a folder, carrying a RestoreName string along with the folder URN.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class ImmutableRestoreFolderRequest : FolderBasedRequest
    {
        public string RestoreName { get; set; }
    }
}
