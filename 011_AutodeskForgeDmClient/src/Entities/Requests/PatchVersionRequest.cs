/*
 * Fields to change on a version: its name, display name and patch extension.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class PatchVersionRequest : VersionBasedRequest
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public PatchRequestExtension Extension { get; set; }
    }
}
