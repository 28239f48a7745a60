/*
 * Builds a BasePathAssemblyLoadContext for a base path and decides which assemblies stay shared
 * with the default context. The shared set is every default-context assembly that defines at least
 * one of typesToShare, handed to a new resolver along with the file operations and base path.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Loader;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    [ExcludeFromCodeCoverage]
    public class BasePathAssemblyLoadContextFactory : IBasePathAssemblyLoadContextFactory
    {
        private readonly IFile _fileOperations;

        public BasePathAssemblyLoadContextFactory(IFile fileOperations)
        {
            Check.IsNotNull(fileOperations, nameof(fileOperations));

            _fileOperations = fileOperations;
        }

        public IBasePathAssemblyLoadContext Create(string basePath, IReadOnlySet<Type> typesToShare)
        {
            // Example: sharing two types from the same assembly adds that assembly once; a type
            // whose assembly is not in the default context contributes nothing.
            var preload = AssemblyLoadContext.Default.Assemblies
                .Where(x => typesToShare.Any(t => t.Assembly == x))
                .Distinct();

            // Each call builds a fresh resolver and a fresh collectible context; nothing is cached
            // here.
            var resolver = new BasePathAssemblyLoadContextResolver(_fileOperations, basePath, new HashSet<Assembly>(preload));
            return new BasePathAssemblyLoadContext(resolver);
        }
    }
}
