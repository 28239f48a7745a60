/*
 * Base for requests scoped to a project given as a string.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public abstract class ProjectBasedRequest : BaseRequest
    {
        public string Project { get; set; }
    }
}
