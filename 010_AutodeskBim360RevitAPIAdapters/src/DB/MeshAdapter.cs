/*
 * Wraps a Revit Mesh as IMesh. Vertices builds a new list of XYZAdapter objects on every read, so
 * read it once before a loop. get_Triangle passes idx straight to Revit and wraps the result.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class MeshAdapter : RevitAdapter<Mesh>, IMesh
    {
        public MeshAdapter(Mesh instance) : base(instance)
        {
        }

        public int NumTriangles => Instance.NumTriangles;

        public IList<IXYZ> Vertices => Instance.Vertices.Select(x => new XYZAdapter(x)).Cast<IXYZ>().ToList();

        public IMeshTriangle get_Triangle(int idx)
        {
            return new MeshTriangleAdapter(Instance.get_Triangle(idx));
        }
    }
}
