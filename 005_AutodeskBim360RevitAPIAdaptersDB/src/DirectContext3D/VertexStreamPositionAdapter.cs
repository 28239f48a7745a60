/*
 * Wraps a Revit position-only vertex stream. AddVertex converts the IVertexPosition back to a
 * Revit VertexPosition and forwards it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class VertexStreamPositionAdapter :
  RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexStreamPosition>,
   IVertexStreamPosition
{
  public VertexStreamPositionAdapter(
    Autodesk.Revit.DB.DirectContext3D.VertexStreamPosition instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public void AddVertex( IVertexPosition vertex )
  {
    // The vertex has to be backed by a Revit VertexPosition, such as one held by a
    // VertexPositionAdapter.
    Instance.AddVertex( vertex.ToRevit
    <Autodesk.Revit.DB.DirectContext3D.VertexPosition>() );
  }
}
