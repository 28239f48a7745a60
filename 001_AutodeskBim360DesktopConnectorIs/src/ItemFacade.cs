/*
 * Copies an item adapter's name, paths and folder flag into read-only properties at construction,
 * giving a snapshot that does not follow later changes to the adapter.
 */
using Autodesk.Bim360.DesktopConnector.Issues.Adapters;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
	public class ItemFacade : IItemFacade
	{
		internal ItemFacade(IItemAdapter itemAdapter)
		{
			Name = itemAdapter.Name;
			RelativePath = itemAdapter.RelativePath;
			IsFolder = itemAdapter.IsFolder;
			WorkspacePath = itemAdapter.WorkspacePath;
		}

		public string Name { get; }
		public string RelativePath { get; }
		public string WorkspacePath { get; }
		public bool IsFolder { get; }
	}
}
