/*
 * Wraps a Revit solid on top of the geometry object base, adding its bounding box, its volume and
 * lazily adapted edges and faces.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class SolidAdapter : GeometryObjectAdapter<RevitDB.Solid>, ISolid
    {
        public SolidAdapter(RevitDB.Solid instance) : base(instance)
        {
        }

        public IBoundingBoxXYZ GetBoundingBox()
        {
            return new BoundingBoxXYZAdapter(Instance.GetBoundingBox());
        }

        public double Volume => Instance.Volume;

        /// <summary>
        /// Edges and Faces are deferred queries: each enumeration reads the Revit arrays again and
        /// builds new adapters, so copy the result once if you need to iterate it many times.
        /// </summary>
        public IEnumerable<IEdge> Edges => Instance.Edges.Cast<RevitDB.Edge>().Select(x => new EdgeAdapter(x));

        public IEnumerable<IFace> Faces => Instance.Faces.Cast<RevitDB.Face>().Select(x => new FaceAdapter(x));
    }
}
