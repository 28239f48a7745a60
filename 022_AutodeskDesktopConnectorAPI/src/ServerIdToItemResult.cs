using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Class for storing item and serverId to item mappings.
    /// </summary>
    public class ServerIdToItemResult
    {
        internal ServerIdToItemResult(Proxies.ServerIdToItemResult proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Item = proxy.Item.FromProxy();
            Result = proxy.ItemResult.FromProxy();
            Id = new ServerId(proxy.Id.CollectionId, proxy.Id.SpaceId, proxy.Id.Id, proxy.Id.WipUrn);
        }

        /// <summary>
        /// The item
        /// </summary>
        public Item Item { get; internal set; }

        /// <summary>
        /// The server id of the requested item.
        /// </summary>
        public ServerId Id { get; internal set; }

        /// <summary>
        /// The result class for the item
        /// </summary>
        public Result Result { get; internal set; }
    }
}
