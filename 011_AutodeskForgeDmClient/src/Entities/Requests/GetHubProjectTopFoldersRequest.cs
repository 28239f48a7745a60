/*
 * Asks for a project's top folders within a hub; each of the three nullable switches can stay
 * null.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetHubProjectTopFoldersRequest : BaseRequest
    {
        public string HubId { get; set; }

        public string ProjectId { get; set; }

        public bool? ExcludeDeleted { get; set; }

        public bool? ProjectFilesOnly { get; set; }

        public bool? AlwaysIncludeParents { get; set; }

    }
}
