using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// An item in the PropertyReferencedItemResults class
    /// </summary>
    public class ReferencedItem
    {
        internal ReferencedItem(Autodesk.DesktopConnector.API.Proxies.ReferencedItem source)
        {
            Check.IsNotNull(source, "source");
            ItemResult = source.ItemResult.FromProxy();
            Item = source.Item.FromProxy();
            ReferenceId = source.ReferenceId;
            NeedsFixing = source.NeedsFixing;
        }

        /// <summary>
        /// The result class for the item
        /// </summary>
        public Result ItemResult { get; }
        /// <summary>
        /// The referenced item
        /// </summary>
        public Item Item { get; }
        /// <summary>
        /// The id of the property that was used on this item.
        /// </summary>
        public string ReferenceId { get; }
        /// <summary>
        /// If this item needs to be fixed
        /// </summary>
        public bool NeedsFixing { get; }
    }
}
