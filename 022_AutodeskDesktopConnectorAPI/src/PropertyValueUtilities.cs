/*
 * Extension method that turns proxy property values into public PropertyValue objects;
 * PropertyValues uses it to fill its Values list.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API.Proxies;

namespace Autodesk.DesktopConnector.API
{
    internal static class PropertyValueUtilities
    {
        public static IEnumerable<PropertyValue> FromProxy(this IEnumerable<Proxies.PropertyValue> propertyValues)
        {
            // Null input gives an empty array.
            if (propertyValues == null) return new PropertyValue[] { };
            var result = new List<PropertyValue>();
            result.AddRange(propertyValues.Select(p => new PropertyValue(p)));
            return result;
        }
    }
}
