/*
 * Wraps one Revit mesh triangle; get_Index returns the mesh vertex index stored at corner idx, and
 * Revit takes corners 0 to 2.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class MeshTriangleAdapter : RevitAdapter<RevitDB.MeshTriangle>, IMeshTriangle
    {
        public MeshTriangleAdapter(RevitDB.MeshTriangle instance) : base(instance)
        {
        }

        public uint get_Index(int idx) => Instance.get_Index(idx);
    }
}
