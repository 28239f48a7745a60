/*
 * Creates an isometric 3D view from a view family type's element id.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IView3DFactory
    {
        IView3D CreateIsometric(IDocument document, IElementId viewFamilyType);
    }
}
