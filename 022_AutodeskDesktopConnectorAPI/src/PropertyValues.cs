using System.Collections.Generic;
using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    ///     A collection of properties for a single item
    /// </summary>
    public class PropertyValues
    {
        internal PropertyValues(Proxies.PropertyValues proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Values = proxy.Values.FromProxy();
        }

        /// <summary>
        ///     The properties associated with an item.
        /// </summary>
        public IEnumerable<PropertyValue> Values { get; internal set; }
    }
}
