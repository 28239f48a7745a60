/*
 * Creates an IDirectoryInfo for a path, letting callers substitute implementations.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public interface IDirectoryInfoFactory
    {
        IDirectoryInfo Create(string path); 
    }
}
