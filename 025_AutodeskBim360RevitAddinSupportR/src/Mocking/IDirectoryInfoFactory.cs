/*
 * Builds an IDirectoryInfo for a given path, so callers can swap the implementation.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

public interface IDirectoryInfoFactory
{
    IDirectoryInfo Create(string path);
}   
