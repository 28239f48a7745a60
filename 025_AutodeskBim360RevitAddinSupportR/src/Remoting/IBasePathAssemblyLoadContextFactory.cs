namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IBasePathAssemblyLoadContextFactory
{
    /// <summary>
    /// Creates an AssemblyLoadContext that looks for assemblies and associated resources in the given base path,
    /// and defaults to looking for assemblies in the calling AppDomain.
    /// </summary>
    IBasePathAssemblyLoadContext Create(string basePath, IReadOnlySet<Type> typesToShare);
}
