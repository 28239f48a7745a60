using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Class for storing item and WorkspacePath to item mappings.
    /// </summary>
    public class WorkspacePathToItemResult
    {
        internal WorkspacePathToItemResult(Proxies.ItemWithWorkspace proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Item = proxy.Item.FromProxy();
            Result = proxy.ItemResult.FromProxy();
            WorkspacePath = proxy.WorkspacePath;
        }

        /// <summary>
        /// The item
        /// </summary>
        public Item Item { get; internal set;}

        /// <summary>
        /// The workspace path for an item that was requested.
        /// </summary>
        public string WorkspacePath { get; internal set; }

        /// <summary>
        /// The result class for the item
        /// </summary>
        public Result Result { get; internal set; }
    }
}
