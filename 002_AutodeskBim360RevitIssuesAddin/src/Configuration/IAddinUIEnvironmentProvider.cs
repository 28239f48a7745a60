/*
 * Exposes the current KnownEnvironment for the UI, as a provider separate from the data one.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration;

public interface IAddinUIEnvironmentProvider
{
    KnownEnvironment Current { get; }
}
