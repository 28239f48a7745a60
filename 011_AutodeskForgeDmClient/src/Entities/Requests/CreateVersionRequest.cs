/*
 * Version creation request whose Extension is the plain RequestExtension.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateVersionRequest : BaseCreateVersionRequest<RequestExtension>
    {
    }
}
