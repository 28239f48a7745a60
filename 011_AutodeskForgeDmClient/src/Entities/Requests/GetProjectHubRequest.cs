/*
 * Two request types with identical hub id and project id fields, told apart only by their type
 * names.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetHubProjectRequest : BaseRequest
    {
        public string HubId { get; set; }

        public string ProjectId { get; set; }
    }

    public class GetProjectHubRequest : BaseRequest
    {
        public string HubId { get; set; }

        public string ProjectId { get; set; }
    }
}
