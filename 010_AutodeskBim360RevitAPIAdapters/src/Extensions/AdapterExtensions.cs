/*
 * Unwraps each adapter to its Revit object and returns a new list in the same order. Every element
 * must wrap a TRevit.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.Extensions
{
    public static class AdapterExtensions
    {
        public static ICollection<TRevit> ToRevit<TAdapter, TRevit>(this ICollection<TAdapter> collection)
            where TAdapter : IRevitAdapter
            where TRevit : class
        {
            return collection.Select(x => x.ToRevit<TRevit>()).ToList();
        }
    }
}
