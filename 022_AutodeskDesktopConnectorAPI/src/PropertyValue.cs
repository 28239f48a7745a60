using System;
using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    ///     A property value
    /// </summary>
    public class PropertyValue
    {
        internal PropertyValue(Proxies.PropertyValue proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            DriveId = proxy.DataSourceId;
            DisplayValue = proxy.DisplayValue;
            Value = proxy.Value;
            PropertyDefinitionId = proxy.PropertyDefinitionId;
            RelativePath = proxy.RelativePath;
        }

        /// <summary>
        ///     The id of the drive the item is a part of
        /// </summary>
        public Guid DriveId { get; internal set; }

        /// <summary>
        ///     The current display value for the property
        /// </summary>
        public object DisplayValue { get; internal set; }

        /// <summary>
        ///     The current value for the property
        /// </summary>
        public object Value { get; internal set; }

        /// <summary>
        ///     The id of the property definition
        /// </summary>
        public string PropertyDefinitionId { get; internal set; }

        /// <summary>
        /// The relative path of the file the properties are linked to.
        /// </summary>
        public string RelativePath { get; internal set; }
    }
}
