/*
 * Wraps a Revit VertexPosition so it can be passed as IVertexPosition to
 * VertexStreamPositionAdapter.AddVertex.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class VertexPositionAdapter :
  RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexPosition>, IVertexPosition
{
  public VertexPositionAdapter(
    Autodesk.Revit.DB.DirectContext3D.VertexPosition instance )
    : base( instance )
  {
  }
}
