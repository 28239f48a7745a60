/*
 * Creates an IFileInfo for a given path, letting callers substitute implementations.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public interface IFileInfoFactory
    {
        IFileInfo Create(string path);
    }
}
