using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Class for storing item and permanentId to item mappings.
    /// </summary>
    public class ItemIdToPermanentIdResult
    {
        internal ItemIdToPermanentIdResult(Proxies.ItemIdWithPermanentId proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Result = proxy.ItemResult.FromProxy();
            ItemId = new ItemId(proxy.ItemId);
            PermanentId = proxy.PermanentId;
        }

        /// <summary>
        /// The item id of the item
        /// </summary>
        public ItemId ItemId { get; internal set; }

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
