using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    ///<summary>
    /// Class for storing item and forge id mappings.
    ///</summary>
    public class ForgeIdToItemResult
    {
        internal ForgeIdToItemResult(Proxies.ForgeIdToItemResult proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Item = proxy.Item.FromProxy();
            Result = proxy.ItemResult.FromProxy();
            Id = new ForgeId(proxy.Id.HubID, proxy.Id.ProjectId, proxy.Id.WipUrn);
        }

        /// <summary>
        /// The forge id of the requested item
        /// </summary>
        public ForgeId Id { get; internal set; }

        /// <summary>
        /// The item
        /// </summary>
        public Item Item { get; internal set; }

        /// <summary>
        /// The result class for the item
        /// </summary>
        public Result Result { get; internal set; }
    }
}
