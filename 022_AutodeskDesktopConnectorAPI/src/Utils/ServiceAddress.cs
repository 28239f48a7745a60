using System;
using System.ServiceModel;

namespace Autodesk.DesktopConnector.API.Utils
{
    /// <summary>
    /// Where the local file-sync service listens. Named pipes are not served for .NET, so the
    /// generated clients' net.pipe paths are reached over HTTP under the base address that the
    /// FILESYNC_SERVICE_URL setting (environment) names, e.g. http://127.0.0.1:8790/.
    /// </summary>
    internal static class ServiceAddress
    {
        internal const string SettingName = "FILESYNC_SERVICE_URL";

        private const string DefaultBaseAddress = "http://127.0.0.1:8790/";

        /// <summary>
        /// The configured base address, or null where none is set.
        /// </summary>
        internal static string Configured
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(SettingName);
                return string.IsNullOrWhiteSpace(value) ? null : value;
            }
        }

        /// <summary>
        /// Maps a service's net.pipe address to its HTTP address on this machine.
        /// </summary>
        internal static EndpointAddress For(string pipeUri)
        {
            var baseUri = new Uri(Configured ?? DefaultBaseAddress);
            return new EndpointAddress(new Uri(baseUri, new Uri(pipeUri).AbsolutePath));
        }
    }
}
