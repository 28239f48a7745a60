/*
 * Creates an IDirectoryInfo for a path by wrapping a new DirectoryInfo in DirectoryInfoAdapter;
 * constructing DirectoryInfo does not require the directory to exist.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class DirectoryInfoFactory : IDirectoryInfoFactory
    {
        /// <inheritdoc />
        public IDirectoryInfo Create(string path)
        {
            var directoryInfo = new DirectoryInfo(path);
            var adapter = new DirectoryInfoAdapter(directoryInfo);
            return adapter;
        }
    }
}
