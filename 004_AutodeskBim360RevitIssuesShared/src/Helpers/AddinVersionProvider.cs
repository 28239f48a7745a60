/*
 * Reads the version strings once, at construction, from the file of the assembly that holds the
 * runtime type.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Shared.Helpers
{
    /// <summary>
    /// For checking installed versions of the Issues Base plugin.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AddinVersionProvider : IAddinVersionProvider
    {
        public AddinVersionProvider()
        {
            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(GetType().Assembly.Location);

            FileVersion = $"{versionInfo.FileMajorPart}.{versionInfo.FileMinorPart}.{versionInfo.FileBuildPart}";
            InformationVersion = versionInfo.ProductVersion;
        }

        public string FileVersion { get; }

        public string InformationVersion { get; }
    }
}
