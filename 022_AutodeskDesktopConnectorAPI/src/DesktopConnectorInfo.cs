using Autodesk.DesktopConnector.API.Proxies;
using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Represents information about Desktop Connector
    /// </summary>
    public sealed class DesktopConnectorInfo
    {
        /// <summary>
        /// Gets the number of simultaneous cloud projects to which the user can subscribe.
        /// </summary>
        public int ProjectSubscriptionLimit { get; }

        internal DesktopConnectorInfo(Proxies.DesktopConnectorInfo proxy)
        {
            ProjectSubscriptionLimit = proxy.ProjectSubscriptionLimit;
        }
    }

    internal static class DesktopConnectorInfoUtilities
    {
        public static DesktopConnectorInfo FromProxy(this Proxies.DesktopConnectorInfo desktopConnectorInfo)
        {
            return new DesktopConnectorInfo(desktopConnectorInfo);
        }
    }
}
