/*
 * Wraps an item id so callers can get the library's ItemId back through Unwrap.
 */
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IItemIdAdapter
	{
		ItemId Unwrap();
	}
}
