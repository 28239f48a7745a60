namespace Autodesk.Bim360.DesktopConnector.Issues
{
	/// <summary>
	/// A file or folder of the cloud drive as the file-sync service shows it locally.
	/// </summary>
	public interface IItemFacade
	{
		string Name { get; }
		string RelativePath { get; }
		string WorkspacePath { get; }
		bool IsFolder { get; }
	}
}
