/*
 * Declares the disposable set of queries made against the file-sync service. It covers an
 * availability check, listing drives, folder contents and property definitions, reading property
 * values for items, and resolving items from workspace paths, drive-relative paths or permanent
 * ids.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IDesktopConnectorServiceAdapter : IDisposable
	{
		bool IsAvailable();
		IEnumerable<IItemAdapter> GetFolderContents(IItemIdAdapter itemId);
		IEnumerable<IDriveAdapter> GetDrives();
		IEnumerable<IPropertyDefinitionAdapter> GetPropertyDefinitions(Guid driveId);
		IEnumerable<IWorkspacePathToItemResultAdapter> GetItemsByWorkspacePaths(string[] paths);
		IPropertyValuesAdapter GetProperties(IItemIdAdapter[] itemIds, string[] requiredPropDefIds);
		IEnumerable<IItemAdapter> GetItemsByRelativePaths(Guid driveId, string[] relativePaths);
		IEnumerable<IPermanentIdToItemResultAdapter> GetItemsByPermanentIds(IEnumerable<string> permanentIds);
	}
}
