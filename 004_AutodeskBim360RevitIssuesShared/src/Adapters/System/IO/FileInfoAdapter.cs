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

        public string Name { get { return _fileInfo.Name.Replace(".data", ""); } }
        public string FullName => _fileInfo.FullName;
    }
}
