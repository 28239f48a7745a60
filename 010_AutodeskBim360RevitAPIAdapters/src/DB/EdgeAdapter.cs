/*
 * Wraps a Revit Edge as IEdge. Tessellate copies Revit's tessellation points, in Revit's order,
 * into a new list with one XYZAdapter per point.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class EdgeAdapter : RevitAdapter<Edge>, IEdge
    {
        public EdgeAdapter(Edge instance) : base(instance)
        {
        }

        public IList<IXYZ> Tessellate()
        {
            return Instance.Tessellate().Select(x => new XYZAdapter(x)).Cast<IXYZ>().ToList();
        }
    }
}
