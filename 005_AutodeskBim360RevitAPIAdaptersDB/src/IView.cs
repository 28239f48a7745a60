/*
 * View element. This get_BoundingBox overload takes no view argument, beside IElement's view-based
 * one, and Name is settable.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IView : IElement, IRevitAdapter
    {
        IDocument Document { get; }
        IXYZ ViewDirection { get; }
        IBoundingBoxXYZ get_BoundingBox();
        IXYZ RightDirection { get; }
        string Name { get; set; }
        bool Is3D { get; }
    }
}
