/*
 * Wraps one proxy PropertyValues in the public type, passing null through.
 */
using Autodesk.DesktopConnector.API.Proxies;

namespace Autodesk.DesktopConnector.API
{
    internal static class PropertyValuesUtilities
    {
        public static PropertyValues FromProxy(this Proxies.PropertyValues propertyValues)
        {
            // Unlike the sequence converters, null stays null here.
            if (propertyValues == null) return null;
            return new PropertyValues(propertyValues);
        }
    }
}
