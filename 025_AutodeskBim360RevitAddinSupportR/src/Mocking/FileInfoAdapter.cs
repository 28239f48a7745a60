/*
 * Wraps a FileInfo behind IFileInfo, exposing only its Name, the file name with extension, and
 * FullName, the absolute path.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class FileInfoAdapter : IFileInfo
    {
        private readonly FileInfo _fileInfo;

        public FileInfoAdapter(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        /// <inheritdoc />
        public string Name => _fileInfo.Name;
        /// <inheritdoc />
        public string FullName => _fileInfo.FullName;
    }
}
