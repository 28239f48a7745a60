/*
 * Base configuration provider that opens its file through the IFile abstraction and passes the
 * open stream to the subclass's Load(Stream), disposing the stream once that returns. The path
 * must be non-blank and the file abstraction non-null.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Extensions;
using Microsoft.Extensions.Configuration;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

#pragma warning disable SA1130

public abstract class SimplisticFileConfigurationProvider : ConfigurationProvider
{
    private readonly string _filePath;
    private readonly IFile _fileSupport;

    protected SimplisticFileConfigurationProvider(string filePath, IFile fileSupport)
    {
        Check.IsNotNullOrWhitespace(filePath);
        Check.IsNotNull(fileSupport);
        _filePath = filePath;
        _fileSupport = fileSupport;
    }

    public override void Load()
    {
        using (var s = _fileSupport.OpenForReadSync(_filePath))
        {
            Load(s);
        }
    }

    /// <summary>
    /// Subclasses parse the open stream here; it is disposed as soon as this returns, so nothing
    /// may keep it.
    /// </summary>
    public abstract void Load(Stream stream);
}
