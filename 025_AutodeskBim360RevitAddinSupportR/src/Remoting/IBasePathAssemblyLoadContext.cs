/*
 * Represents an assembly load context rooted at BasePath: it loads assemblies by name from there,
 * enters contextual reflection scopes, and can be unloaded.
 */
using System.Reflection;
using System.Runtime.Loader;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IBasePathAssemblyLoadContext
{
    string BasePath { get; }
    Assembly LoadAssemblyFromBasePath(string assemblyName);
    AssemblyLoadContext.ContextualReflectionScope EnterContextualReflection();
    void Unload();
}
