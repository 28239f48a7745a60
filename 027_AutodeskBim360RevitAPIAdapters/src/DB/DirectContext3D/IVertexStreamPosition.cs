/*
 * Vertex stream that appends position-only vertices, each passed as an adapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public interface IVertexStreamPosition : IRevitAdapter
    {
        void AddVertex( IVertexPosition vertex );
    }
}
