/*
 * Wraps a Revit IndexTriangle so it can be passed as IIndexTriangle to
 * IndexStreamTriangleAdapter.AddTriangle.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class IndexTriangleAdapter :
  RevitAdapter<Autodesk.Revit.DB.DirectContext3D.IndexTriangle>, IIndexTriangle
{
  public IndexTriangleAdapter( Autodesk.Revit.DB.DirectContext3D.IndexTriangle instance )
    : base( instance )
  {
  }
}
