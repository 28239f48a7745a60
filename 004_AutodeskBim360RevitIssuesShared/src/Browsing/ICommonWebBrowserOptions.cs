/*
 * Read-only application name, plugin assembly version and data environment shared by the browser
 * option types.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Browsing
{
    public interface ICommonWebBrowserOptions
    {
        string ApplicationName { get; }
        string AssemblyVersion { get; }  // Version of the Addin/Plugin
        string DataEnvironment { get; }
    }
}
