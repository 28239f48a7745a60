/*
 * Builds an IDirectoryInfo for a path by wrapping a new DirectoryInfo in a DirectoryInfoAdapter;
 * the directory need not exist yet.
 */
using System.IO;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public class DirectoryInfoFactory : IDirectoryInfoFactory 
    {
        public IDirectoryInfo Create(string path)
        {
            var directoryInfo = new DirectoryInfo(path);
            var directoryAdapter = new DirectoryInfoAdapter(directoryInfo);
            return directoryAdapter;
        }
    }
}
