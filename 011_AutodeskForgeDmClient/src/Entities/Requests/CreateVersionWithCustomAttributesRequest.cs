/*
 * Version creation request whose Extension can also carry custom attributes.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateVersionWithCustomAttributesRequest : BaseCreateVersionRequest<VersionRequestExtension>
    {
    }
}
