/*
 * Wraps a Revit VertexPositionNormalColored behind IVertexPositionNormalColored so it can cross
 * the adapter boundary and be unwrapped with ToRevit.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class VertexPositionNormalColoredAdapter :
  RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexPositionNormalColored>,
  IVertexPositionNormalColored
{
  public VertexPositionNormalColoredAdapter(
    Autodesk.Revit.DB.DirectContext3D.VertexPositionNormalColored instance )
    : base( instance )
  {
  }
}
