/*
 * Wraps directory creation and existence checks behind an interface; CreateDirectory returns a
 * concrete DirectoryInfo.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

using System.IO;

public interface IDirectory
{
    DirectoryInfo CreateDirectory(string path);
    bool Exists(string path);
}
