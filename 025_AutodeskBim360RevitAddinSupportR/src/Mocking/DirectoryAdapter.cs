/*
 * Forwards directory creation and existence checks to System.IO.Directory behind IDirectory;
 * CreateDirectory returns the info of a directory that already exists, and Exists returns false
 * rather than throwing for invalid paths.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class DirectoryAdapter : IDirectory
    {
        /// <inheritdoc />
        public DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }

        /// <inheritdoc />
        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }
    }
}
