/*
 * Same fields as CreateVersionRequest; only the distinct type sets it apart.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateVersionWithRefsRequest : CreateVersionRequest
    {
    }
}
