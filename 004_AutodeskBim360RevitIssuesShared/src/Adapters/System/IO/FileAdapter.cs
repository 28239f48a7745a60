using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    /// <summary>
    /// A simple adapter for invoking static methods from System.IO.File
    /// <remarks>This adapter simplifies mocking of File static methods.</remarks>
    /// </summary>
    [ExcludeFromCodeCoverage] // Simple wrapper class, not unit tested.
    public class FileAdapter : IFile
    {
        public bool Exists(string path)
        {
            return global::System.IO.File.Exists(path);
        }

        public string ReadAllText(string path)
        {
            return global::System.IO.File.ReadAllText(path);
        }

        public void WriteAllText(string path, string contents)
        {
            global::System.IO.File.WriteAllText(path, contents);
        }

        public void Delete(string path)
        {
            global::System.IO.File.Delete(path);
        }
    }
}
