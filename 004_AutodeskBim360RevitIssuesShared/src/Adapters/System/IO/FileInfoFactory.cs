/*
 * Builds an IFileInfo for a path by wrapping a new FileInfo in a FileInfoAdapter.
 */
using System.IO;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public class FileInfoFactory : IFileInfoFactory
    {
        public IFileInfo Create(string path)
        {
            var fileInfo = new FileInfo(path);
            var fileInfoAdapter = new FileInfoAdapter(fileInfo);
            return fileInfoAdapter;
        }
    }
}
