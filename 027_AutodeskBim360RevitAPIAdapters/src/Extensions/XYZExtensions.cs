/*
 * Converts a sequence of Revit XYZ points into a list of IXYZ adapters.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Extensions;

[ExcludeFromCodeCoverage]
public static class XYZExtensions
{
    public static IList<IXYZ> ToAdapter( this IEnumerable<XYZ> xyzList )
    {
        // Evaluation is eager: every point is wrapped now, so an empty input gives an empty list.
        // Cast makes the list element type IXYZ rather than XYZAdapter.
        return xyzList.Select( x => new XYZAdapter( x ) )
                      .Cast<IXYZ>()
                      .ToList();
    }
}
