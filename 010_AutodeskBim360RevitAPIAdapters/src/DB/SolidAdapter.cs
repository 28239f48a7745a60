/*
 * Wraps a Revit Solid as ISolid. Edges and Faces are lazy LINQ sequences, so each enumeration
 * walks Revit's array again and creates new EdgeAdapter or FaceAdapter objects. Call ToList on
 * them before iterating more than once.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class SolidAdapter : GeometryObjectAdapter<Solid>, ISolid
    {
        public SolidAdapter(Solid instance) : base(instance)
        {
        }

        public IBoundingBoxXYZ GetBoundingBox()
        {
            return new BoundingBoxXYZAdapter(Instance.GetBoundingBox());
        }

        public double Volume => Instance.Volume;

        public IEnumerable<IEdge> Edges => Instance.Edges.Cast<Edge>().Select(x => new EdgeAdapter(x));

        public IEnumerable<IFace> Faces => Instance.Faces.Cast<Face>().Select(x => new FaceAdapter(x));
    }
}
