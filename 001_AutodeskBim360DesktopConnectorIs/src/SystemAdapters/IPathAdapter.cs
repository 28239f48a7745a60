/*
 * Exposes conversion of a given path string into a full path.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues.SystemAdapters
{
	internal interface IPathAdapter
	{
		string GetFullPath(string path);
	}
}
