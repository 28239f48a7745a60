/*
 * Exposes the current KnownEnvironment for data, as a provider separate from the UI one.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration;

public interface IAddinDataEnvironmentProvider
{
    KnownEnvironment Current { get; }
}
