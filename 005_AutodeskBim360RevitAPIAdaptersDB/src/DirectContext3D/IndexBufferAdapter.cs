/*
 * Wraps a Revit index buffer behind IIndexBuffer. Map, Unmap and IsValid forward directly, and
 * each stream getter returns a new adapter around the Revit stream, so callers only handle adapter
 * types.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class IndexBufferAdapter
  : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.IndexBuffer>, IIndexBuffer
{
  public IndexBufferAdapter( Revit.DB.DirectContext3D.IndexBuffer instance ) : base( instance )
  {
  }

  /// <inheritdoc />
  public bool IsValid() => Instance.IsValid();

  /// <inheritdoc />
  public void Map( int sizeInShortInts )
  {
    // The size is counted in short ints; IndexTriangleStaticAdapter reports the per-triangle size
    // in the same unit.
    Instance.Map( sizeInShortInts );
  }

  /// <inheritdoc />
  public IIndexStreamLine GetIndexStreamLine()
  {
    // A new wrapper is built on every call, so two calls give two distinct adapter objects.
    return new IndexStreamLineAdapter( Instance.GetIndexStreamLine() );
  }

  /// <inheritdoc />
  public void Unmap()
  {
    Instance.Unmap();
  }

  /// <inheritdoc />
  public IIndexStreamTriangle GetIndexStreamTriangle()
  {
    return new IndexStreamTriangleAdapter( Instance.GetIndexStreamTriangle() );
  }
}
