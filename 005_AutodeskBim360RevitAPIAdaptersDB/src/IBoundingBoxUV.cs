/*
 * Settable UV bounding box, as returned by IFace.GetBoundingBox.
 */
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IBoundingBoxUV : IRevitAdapter
    {
        IUV Min { get; set; }
        IUV Max { get; set; }
    }
}
