/*
 * Wraps a Revit MeshTriangle as IMeshTriangle. get_Index passes the corner number straight to
 * Revit and returns Revit's vertex index unchanged.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class MeshTriangleAdapter : RevitAdapter<MeshTriangle>, IMeshTriangle
    {
        public MeshTriangleAdapter(MeshTriangle instance) : base(instance)
        {
        }

        public uint get_Index(int idx)
        {
            return Instance.get_Index(idx);
        }
    }
}
