/*
 * Resolves a special folder value to its path, through an interface callers can replace.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

public interface IEnvironment
{
    string GetFolderPath(System.Environment.SpecialFolder folder);
}
