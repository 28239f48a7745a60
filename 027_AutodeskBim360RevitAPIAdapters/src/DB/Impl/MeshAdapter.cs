/*
 * Wraps a Revit mesh, exposing its triangle count, its vertices as point adapters and its
 * triangles by index.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class MeshAdapter : RevitAdapter<RevitDB.Mesh>, IMesh
    {
        public MeshAdapter(RevitDB.Mesh instance) : base(instance)
        {
        }

        public int NumTriangles => Instance.NumTriangles;

        /// <summary>
        /// Builds a new list of point adapters on every read, so changes to the returned list do
        /// not reach the mesh.
        /// </summary>
        public IList<IXYZ> Vertices => Instance.Vertices.Select(x => new XYZAdapter(x)).Cast<IXYZ>().ToList();

        /// <summary>
        /// The index goes straight to Revit's triangle accessor, and each call wraps the result in
        /// a new adapter.
        /// </summary>
        public IMeshTriangle get_Triangle(int idx) => new MeshTriangleAdapter(Instance.get_Triangle(idx));
    }
}
