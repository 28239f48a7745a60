/*
 * Exposes Revit's static per-vertex size for position-only vertices, in floats, as
 * VertexBufferAdapter.Map expects.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class VertexPositionStaticAdapter : IVertexPositionStatic
{
  /// <inheritdoc />
  public int GetSizeInFloats() => Autodesk.Revit.DB.DirectContext3D.VertexPosition.GetSizeInFloats();
}
