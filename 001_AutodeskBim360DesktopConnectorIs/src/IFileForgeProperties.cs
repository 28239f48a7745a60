namespace Autodesk.Bim360.DesktopConnector.Issues
{
	/// <summary>
	/// The cloud identifiers of one local file.
	/// </summary>
	public interface IFileForgeProperties
	{
		string FullPath { get; }
		string ForgeHubId { get; }
		string ForgeItemId { get; }
		string ForgeProjectId { get; }
		string ForgeParentId { get; }
		string ForgeVersionId { get; }
		long ForgeVersionNumber { get; }
	}
}
