/*
 * Lists a directory's files that match a search pattern, as IFileInfo wrappers.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

public interface IDirectoryInfo
{
    List<IFileInfo> GetFiles(string searchPattern);
}
