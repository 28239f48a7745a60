/*
 * Wraps a DirectoryInfo and lists the files that match a search pattern as IFileInfo items.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public class DirectoryInfoAdapter : IDirectoryInfo 
    {
        private readonly DirectoryInfo _directoryInfo;

        public DirectoryInfoAdapter(DirectoryInfo directoryInfo)
        {
            _directoryInfo = directoryInfo;
        }

        public List<IFileInfo> GetFiles(string searchPattern)
        {
            var files = _directoryInfo.GetFiles(searchPattern);
            // Each FileInfo becomes a FileInfoAdapter, so listed names lose a trailing .data; no
            // matches gives an empty list.
            var fileInfos = new List<IFileInfo>(files.Select(file => new FileInfoAdapter(file)).ToList());
            return fileInfos;
        }
    }
}
