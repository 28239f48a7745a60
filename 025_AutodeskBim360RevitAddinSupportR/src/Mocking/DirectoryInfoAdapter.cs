/*
 * Wraps a DirectoryInfo behind IDirectoryInfo so file listings come back as IFileInfo adapters.
 * GetFiles searches only the top directory with the given pattern and wraps each result in a
 * FileInfoAdapter.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class DirectoryInfoAdapter : IDirectoryInfo
    {
        private readonly DirectoryInfo _directoryInfo;

        public DirectoryInfoAdapter(DirectoryInfo directoryInfo)
        {
            _directoryInfo = directoryInfo;
        }

        /// <inheritdoc />
        public List<IFileInfo> GetFiles(string searchPattern)
        {
            var files = _directoryInfo.GetFiles(searchPattern);
            // No matching files yields an empty list; a missing directory makes
            // DirectoryInfo.GetFiles throw.
            var fileInfos = new List<IFileInfo>(files.Select(@file => new FileInfoAdapter(@file)).ToList());
            return fileInfos;
        }
    }
}
