/*
 * Vertex buffer adapter mapped in floats, offering one stream per vertex layout. Each stream
 * getter may return null, and the buffer is disposable.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

public interface IVertexBuffer : IRevitAdapter, IDisposable
{
    IVertexStreamPosition? GetVertexStreamPosition();

    IVertexStreamPositionColored? GetVertexStreamPositionColored();

    IVertexStreamPositionNormalColored? GetVertexStreamPositionNormalColored();

    bool IsValid();

    void Map( int sizeInFloats );

    void Unmap();
}
