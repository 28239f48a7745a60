/*
 * Wraps a Revit Face as IFace, converting UV inputs to Revit values and wrapping each Revit result
 * in the matching adapter.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class FaceAdapter : RevitAdapter<Face>, IFace
    {
        public FaceAdapter(Face instance) : base(instance)
        {
        }

        public double Area => Instance.Area;

        /// <summary>
        /// Each read makes a new ElementIdAdapter, so compare results by Value rather than by
        /// reference.
        /// </summary>
        public IElementId MaterialElementId => new ElementIdAdapter(Instance.MaterialElementId);

        public IXYZ ComputeNormal(IUV point)
        {
            return new XYZAdapter(Instance.ComputeNormal(point.ToRevit<UV>()));
        }

        public IBoundingBoxUV GetBoundingBox()
        {
            var box = Instance.GetBoundingBox();
            return new BoundingBoxUVAdapter(box);
        }

        public IMesh Triangulate()
        {
            // Each call wraps whatever Mesh Revit's Triangulate returns in a new MeshAdapter.
            return new MeshAdapter(Instance.Triangulate());
        }
    }
}
