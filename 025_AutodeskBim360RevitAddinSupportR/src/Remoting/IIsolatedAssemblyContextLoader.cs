/*
 * Loads an assembly from a base path into an isolated context that shares the given types; the
 * loader itself is disposable.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IIsolatedAssemblyContextLoader : IDisposable
{
    IIsolatedAssemblyContext Load(string assemblyName, string basePath, IReadOnlySet<Type> sharedTypes);
}
