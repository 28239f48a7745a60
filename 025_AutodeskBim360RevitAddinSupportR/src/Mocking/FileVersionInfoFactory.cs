/*
 * Reads version information of the file at a path and wraps it in FileVersionInfoAdapter;
 * FileVersionInfo.GetVersionInfo throws FileNotFoundException when the file is missing.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class FileVersionInfoFactory : IFileVersionInfoFactory
    {
        /// <inheritdoc />
        public IFileVersionInfo GetVersionInfo(string path)
        {
            var actual = FileVersionInfo.GetVersionInfo(path);
            return new FileVersionInfoAdapter(actual);
        }
    }
}
