/*
 * Creates an IFileInfo for a path, so file lookups go through an interface.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

public interface IFileInfoFactory
{
    IFileInfo Create(string path);
}
