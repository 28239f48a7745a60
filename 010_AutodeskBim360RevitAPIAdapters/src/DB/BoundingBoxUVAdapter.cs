/*
 * Wraps a Revit UV bounding box. Each read returns a new UVAdapter around the corner, and each
 * write unwraps the assigned adapter back to a Revit UV.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class BoundingBoxUVAdapter : RevitAdapter<Autodesk.Revit.DB.BoundingBoxUV>, IBoundingBoxUV
    {
        public BoundingBoxUVAdapter(Autodesk.Revit.DB.BoundingBoxUV instance) : base(instance)
        {
        }

        public IUV Min
        {
            get { return new UVAdapter(Instance.Min); }
            // The value must be non-null and must wrap a Revit UV, or the cast in ToRevit throws.
            set { Instance.Min = value.ToRevit<Autodesk.Revit.DB.UV>(); }
        }

        public IUV Max
        {
            get { return new UVAdapter(Instance.Max); }
            set { Instance.Max = value.ToRevit<Autodesk.Revit.DB.UV>(); }
        }
    }
}
