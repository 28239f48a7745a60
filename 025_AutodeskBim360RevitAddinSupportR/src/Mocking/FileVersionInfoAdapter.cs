/*
 * Wraps a FileVersionInfo behind IFileVersionInfo, exposing the major, minor and build parts of
 * the file version and the product version. ProductVersion is never null here: a missing product
 * version comes back as an empty string, so callers can compare or format it without null checks.
 */
using Autodesk.Extensions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    public class FileVersionInfoAdapter : IFileVersionInfo
    {
        private readonly FileVersionInfo _actual;
        public FileVersionInfoAdapter(FileVersionInfo input)
        {
            Check.IsNotNull(input, nameof(input));

            _actual = input;
        }

        /// <inheritdoc />
        public int FileMajorPart => _actual.FileMajorPart;

        /// <inheritdoc />
        public int FileMinorPart => _actual.FileMinorPart;

        /// <inheritdoc />
        public int FileBuildPart => _actual.FileBuildPart;

        /// <inheritdoc />
        public string ProductVersion => _actual.ProductVersion ?? string.Empty;
    }
}
