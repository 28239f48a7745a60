/*
 * Converts a sequence of proxy property definitions into public PropertyDefinition objects as an
 * extension method, so callers write proxies.FromProxy().
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API.Proxies;

namespace Autodesk.DesktopConnector.API
{
    internal static class PropertyDefinitionUtilities
    {
        public static IEnumerable<PropertyDefinition> FromProxy(this IEnumerable<Proxies.PropertyDefinition> propertyDefinitions)
        {
            // A null sequence yields an empty array, never null.
            if (propertyDefinitions == null) return new PropertyDefinition[] { };
            var result = new List<PropertyDefinition>();
            result.AddRange(propertyDefinitions.Select(p => new PropertyDefinition(p)));
            return result;
        }
    }
}
