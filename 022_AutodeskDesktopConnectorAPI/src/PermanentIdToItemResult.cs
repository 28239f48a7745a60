using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Class for storing item and permanentId to item mappings.
    /// </summary>
    public class PermanentIdToItemResult
    {
        internal PermanentIdToItemResult(Proxies.ItemWithPermanentId proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Item = proxy.Item.FromProxy();
            Result = proxy.ItemResult.FromProxy();
            PermanentId = proxy.PermanentId;
        }

        /// <summary>
        /// The item
        /// </summary>
        public Item Item { get; internal set; }

        /// <summary>
        /// The permanent id of the requested item.
        /// </summary>
        public string PermanentId { get; internal set; }

        /// <summary>
        /// The result class for the item
        /// </summary>
        public Result Result { get; internal set; }
    }
}
