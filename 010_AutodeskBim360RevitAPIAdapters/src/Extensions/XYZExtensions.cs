/*
 * Wraps each Revit XYZ in a new XYZAdapter and returns a new list in the input order.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.Extensions
{
    public static class XYZExtensions
    {
        public static IList<IXYZ> ToAdapter(this IList<Autodesk.Revit.DB.XYZ> xyzList)
        {
            return xyzList.Select(x => new XYZAdapter(x)).Cast<IXYZ>().ToList();
        }
    }
}
