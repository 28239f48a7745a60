namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

/// <inheritdoc />
[ExcludeFromCodeCoverage]
public class AddinInformationProvider : IAddinInformationProvider
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AddinInformationProvider"/> class.
    /// </summary>
    /// <param name="addinAssemblyLocation">The physical location of the addin.</param>
    /// <param name="fileVersionInfo">The factory source for file version information.</param>
    public AddinInformationProvider(string addinAssemblyLocation, IFileVersionInfoFactory fileVersionInfo)
    {
        Check.IsNotNullOrWhitespace(addinAssemblyLocation, nameof(addinAssemblyLocation));
        Check.IsNotNull(fileVersionInfo, nameof(fileVersionInfo));

        AddinFolder = Path.GetDirectoryName(addinAssemblyLocation) ?? throw new InvalidOperationException("Unexpected assembly location produced null directory name: " + addinAssemblyLocation);
        var versionInfo = fileVersionInfo.GetVersionInfo(addinAssemblyLocation);
        FileVersion = $"{versionInfo.FileMajorPart}.{versionInfo.FileMinorPart}.{versionInfo.FileBuildPart}";
        InformationVersion = versionInfo.ProductVersion;
    }

    /// <inheritdoc />
    public string AddinFolder { get; }

    /// <inheritdoc />
    public string FileVersion { get; }

    /// <inheritdoc />
    public string InformationVersion { get; }
}
