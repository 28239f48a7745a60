using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// adapter for a .net file object
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FileAdapter : IFileAdapter
    {
        /// <summary>
        /// passthrough to File.Exists
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>exists</returns>
        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
