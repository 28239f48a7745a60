/*
 * Vertex stream that appends position-and-color vertices, each passed as an adapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public interface IVertexStreamPositionColored : IRevitAdapter
    {
        void AddVertex( IVertexPositionColored vertex );
    }
}
