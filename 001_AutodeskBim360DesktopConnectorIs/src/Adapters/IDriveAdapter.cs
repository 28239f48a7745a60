/*
 * Describes a drive by its Guid id, a type string and its root item.
 */
using System;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IDriveAdapter
	{
		Guid Id { get; }
		string DriveType { get; }
		IItemAdapter Root { get; }
	}
}
