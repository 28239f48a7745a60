/*
 * Wraps a connector ItemId behind IItemIdAdapter. Unwrap hands back the same instance given to the
 * constructor, which does not check it for null.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
    [ExcludeFromCodeCoverage]
    internal class ItemIdAdapter : IItemIdAdapter
    {
        private readonly ItemId _inner;

        public ItemIdAdapter(ItemId itemId)
        {
            _inner = itemId;
        }

        public ItemId Unwrap()
        {
            return _inner;
        }
    }
}
