/*
 * Resolves assemblies for a base-path load context: it builds a direct path from an assembly name,
 * tries to find a path for an AssemblyName, or tries to match a default Assembly. Both Try methods
 * guarantee a non-null out value when they return true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IBasePathAssemblyLoadContextResolver
{
    string BasePath { get; }
    string CreateDirectAssemblyPath(string assemblyName);
    bool TryResolveAssemblyPath(AssemblyName assemblyName, [NotNullWhen(true)] out string? result);
    public bool TryMatchDefaultAssembly(AssemblyName assemblyName, [NotNullWhen(true)] out Assembly? result);
}
