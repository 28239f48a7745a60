/*
 * Wraps a Revit index line stream. AddLine converts the IIndexLine back to the Revit type with
 * ToRevit and forwards it.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class IndexStreamLineAdapter :
  RevitAdapter<Autodesk.Revit.DB.DirectContext3D.IndexStreamLine>, IIndexStreamLine
{
  public IndexStreamLineAdapter( Autodesk.Revit.DB.DirectContext3D.IndexStreamLine instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public void AddLine( IIndexLine line )
  {
    // The line has to be backed by a Revit IndexLine, such as one held by an IndexLineAdapter.
    Instance.AddLine( line.ToRevit<Autodesk.Revit.DB.DirectContext3D.IndexLine>() );
  }
}
