using System.Diagnostics.CodeAnalysis;
using SPath = System.IO.Path;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Encapsulates the <see cref="System.IO.Path"/> static class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PathAdapter : IPathAdapter
    {
        /// <inheritdoc/>
        public string GetFileName(string path)
        {
            return SPath.GetFileName(path);
        }

        /// <inheritdoc/>
        public string GetDirectoryName(string path)
        {
            return SPath.GetDirectoryName(path);
        }

        /// <inheritdoc/>
        public string Combine(params string[] paths)
        {
            if (paths is null)
                return string.Empty;

            // Trim beginning directory separator characters of all but the first oart
            // Any absolute paths encountered afterwards will erroneously return only the base
            // path without adding previous path of directories.
            for (int i = 0; i < paths.Length; i++)
            {
                if (i == 0) continue;

                if (SPath.IsPathRooted(paths[i]))
                {
                    paths[i] = paths[i].TrimStart(SPath.DirectorySeparatorChar, SPath.AltDirectorySeparatorChar);
                }
            }

            return SPath.Combine(paths);
        }
    }
}
