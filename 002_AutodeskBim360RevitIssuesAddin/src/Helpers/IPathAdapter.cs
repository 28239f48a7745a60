/*
 * Puts file-path operations behind an interface: file name, directory name and combining segments.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface IPathAdapter
{
    string GetFileName(string path);
    string GetDirectoryName(string path);

    string Combine(params string[] paths);
}
