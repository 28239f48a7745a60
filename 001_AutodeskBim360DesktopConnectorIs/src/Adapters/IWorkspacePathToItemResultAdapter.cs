/*
 * Pairs a lookup's library Result with the item resolved from a workspace path.
 */
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IWorkspacePathToItemResultAdapter
	{
		Result Result { get; }
		IItemAdapter Item { get; }
	}
}
