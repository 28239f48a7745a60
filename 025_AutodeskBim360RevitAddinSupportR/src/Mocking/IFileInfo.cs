/*
 * Exposes two read-only strings per file, Name and FullName, for code that lists files.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

public interface IFileInfo
{
    string Name { get; }
    string FullName { get; }
}
