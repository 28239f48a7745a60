/*
 * Supplies Revit's invalid element id through an interface instance rather than a static member.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IElementIdStatic
    {
        IElementId InvalidElementId { get; }
    }
}
