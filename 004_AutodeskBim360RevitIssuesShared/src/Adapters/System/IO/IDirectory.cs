/*
 * Directory creation and existence checks behind a replaceable interface.
 */
using System.IO;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public interface IDirectory
    {
        DirectoryInfo CreateDirectory(string path);
        bool Exists(string path);
    }
}
