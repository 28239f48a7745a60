/*
 * Text file existence, read, write and delete operations behind a replaceable interface.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public interface IFile
    {
        bool Exists(string path);
        string ReadAllText(string path);
        void WriteAllText(string path, string contents);
        void Delete(string path);
    }
}
