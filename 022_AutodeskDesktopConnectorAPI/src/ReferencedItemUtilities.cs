/*
 * Converts proxy referenced items to public ReferencedItem objects in one eager pass.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    ///     Helper class for working with ReferencedItems.
    /// </summary>
    internal static class ReferencedItemUtilities
    {
        public static IEnumerable<ReferencedItem> FromProxy(
            this IEnumerable<Proxies.ReferencedItem> referencedItems)
        {
            if (referencedItems == null) return new ReferencedItem[] {};
            var result = new List<ReferencedItem>();
            // AddRange enumerates the Select at once, so a null element makes the ReferencedItem
            // constructor throw ArgumentNullException here rather than later.
            result.AddRange(referencedItems.Select(r => new ReferencedItem(r)));
            return result;
        }
    }
}
