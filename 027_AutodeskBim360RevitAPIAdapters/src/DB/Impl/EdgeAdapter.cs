/*
 * Wraps a Revit Edge and turns its tessellated points into a list of IXYZ adapters.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class EdgeAdapter : RevitAdapter<Edge>, IEdge
{
    public EdgeAdapter( Edge instance ) : base( instance )
    {
    }

    /// <inheritdoc />
    public IList<IXYZ> Tessellate()
    {
        // Cast widens each XYZAdapter to IXYZ so that ToList yields a List of IXYZ, which can be
        // returned as IList of IXYZ.
        return Instance.Tessellate()
              .Select( x => new XYZAdapter( x ) )
              .Cast<IXYZ>()
              .ToList();
    }
}
