/*
 * Face geometry in UV parameters. ComputeNormal takes an IUV point, GetBoundingBox gives the UV
 * box, and Triangulate yields an IMesh.
 */
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IFace : IGeometryObject, IRevitAdapter
    {
        double Area { get; }
        IElementId MaterialElementId { get; }

        IXYZ ComputeNormal(IUV point);
        IBoundingBoxUV GetBoundingBox();
        IMesh Triangulate();
    }
}
