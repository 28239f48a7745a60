/*
 * Creates an IFileInfo for a path by wrapping a new FileInfo in FileInfoAdapter; the file need not
 * exist.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class FileInfoFactory : IFileInfoFactory
    {
        /// <inheritdoc />
        public IFileInfo Create(string path)
        {
            var fileInfo = new FileInfo(path);
            var adapter = new FileInfoAdapter(fileInfo);
            return adapter;
        }
    }
}
