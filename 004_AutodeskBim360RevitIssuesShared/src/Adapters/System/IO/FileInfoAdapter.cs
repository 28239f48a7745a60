/*
 * Wraps a FileInfo, exposing its full path and a name with any trailing .data extension removed.
 */
using System.IO;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public class FileInfoAdapter : IFileInfo
    {
        private readonly FileInfo _fileInfo;

        public FileInfoAdapter(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        /// <summary>
        /// For example report.data becomes report, while report.txt stays as it is.
        /// </summary>
        public string Name { get { return _fileInfo.Name.EndsWith(".data") ? _fileInfo.Name.Substring(0, _fileInfo.Name.Length - ".data".Length) : _fileInfo.Name; } }
        public string FullName => _fileInfo.FullName;
    }
}
