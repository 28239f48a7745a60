/*
 * Wraps a Revit vertex buffer behind IVertexBuffer. Map, Unmap, IsValid and Dispose forward to it,
 * and Map counts in floats, the unit the static vertex adapters report per vertex. Each of the
 * three stream getters returns a new adapter around the matching Revit stream type. Dispose
 * releases the wrapped Revit buffer itself, so the adapter must not be used afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using RevitContext = Autodesk.Revit.DB.DirectContext3D;
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class VertexBufferAdapter :
  RevitAdapter<RevitContext.VertexBuffer>, IVertexBuffer
{
  public VertexBufferAdapter( RevitContext.VertexBuffer instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public IVertexStreamPositionNormalColored
  GetVertexStreamPositionNormalColored()
  {
    // A new wrapper is built on every call; wrappers are not cached.
    return new VertexStreamPositionNormalColoredAdapter( Instance.GetVertexStreamPositionNormalColored() );
  }

  /// <inheritdoc />
  public IVertexStreamPosition GetVertexStreamPosition()
  {
    return new VertexStreamPositionAdapter( Instance.GetVertexStreamPosition() );
  }

  /// <inheritdoc />
  public IVertexStreamPositionColored GetVertexStreamPositionColored()
  {
    // Fetched into a typed local before wrapping; the result is the same as the one-line getters.
    RevitContext.VertexStreamPositionColored positionColored =
    Instance.GetVertexStreamPositionColored();
    return new VertexStreamPositionColoredAdapter( positionColored );
  }

  /// <inheritdoc />
  public bool IsValid() => Instance.IsValid();

  /// <inheritdoc />
  public void Map( int sizeInFloats ) => Instance.Map( sizeInFloats );

  /// <inheritdoc />
  public void Unmap() => Instance.Unmap();

  /// <inheritdoc />
  public void Dispose() => Instance.Dispose();
}
