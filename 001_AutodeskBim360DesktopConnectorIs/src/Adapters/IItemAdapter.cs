/*
 * Describes one file or folder: its id, its drive's Guid, whether it is on the server, its paths
 * and its name.
 */
using System;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IItemAdapter
	{
		IItemIdAdapter Id { get; }
		Guid DriveId { get; }
		bool IsOnServer { get; }
		string WorkspacePath { get; }
		bool IsFolder { get; }
		string Name { get; }
		string RelativePath { get; }
	}
}
