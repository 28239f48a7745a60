/*
 * Vertex stream that appends position, normal and color vertices, each passed as an adapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public interface IVertexStreamPositionNormalColored : IRevitAdapter
    {
        void AddVertex( IVertexPositionNormalColored vertexPositionNormalColored );
    }
}
