/*
 * Exposes a Drive through IDriveAdapter. Id and DriveType read straight through, while Root builds
 * a new ItemAdapter on every access.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class DriveAdapter : IDriveAdapter
	{
		private readonly Drive _drive;
		public DriveAdapter(Drive drive)
		{
			_drive = drive;
		}

		public Guid Id => _drive.Id;
		public string DriveType => _drive.DriveType;
		public IItemAdapter Root => new ItemAdapter(_drive.Root);

	}
}
