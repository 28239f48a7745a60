using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    /// <summary>
    /// A simple adapter for invoking static methods from System.IO.Directory
    /// <remarks>This adapter simplifies mocking of Directory static methods.</remarks>
    /// </summary>  
    [ExcludeFromCodeCoverage] // Simple wrapper class, not unit tested.
    public class DirectoryAdapter : IDirectory
    {
        public global::System.IO.DirectoryInfo CreateDirectory(string path)
        {
            return global::System.IO.Directory.CreateDirectory(path);
        }

        public bool Exists(string path)
        {
            return global::System.IO.Directory.Exists(path);
        }
    }
}
