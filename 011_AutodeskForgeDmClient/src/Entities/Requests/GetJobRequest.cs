/*
 * Asks for one job by its id within a project.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class GetJobRequest : ProjectBasedRequest
    {
        public string JobId { get; set; }
    }
}
