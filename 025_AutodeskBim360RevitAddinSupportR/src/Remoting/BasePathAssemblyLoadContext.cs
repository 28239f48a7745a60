/*
 * A collectible assembly load context that loads plugin assemblies from one base folder while
 * reusing selected assemblies already loaded by the default context. Resolution is delegated to
 * the injected resolver: Load first hands back shared default assemblies, then loads a matching
 * file under the base path, and only then falls back to base.Load. The explicit interface members
 * expose contextual reflection and unloading to callers that only see
 * IBasePathAssemblyLoadContext.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Loader;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    [ExcludeFromCodeCoverage]
    public class BasePathAssemblyLoadContext : AssemblyLoadContext, IBasePathAssemblyLoadContext
    {
        private readonly IBasePathAssemblyLoadContextResolver _basePathResolver;

        /// <summary>
        /// isCollectible: true is what allows Unload to work; calling Unload on a non-collectible
        /// context throws.
        /// </summary>
        public BasePathAssemblyLoadContext(IBasePathAssemblyLoadContextResolver resolver)
            : base(isCollectible: true)
        {
            Check.IsNotNull(resolver, nameof(resolver));
            _basePathResolver = resolver;
        }

        public string BasePath => _basePathResolver.BasePath;

        protected override Assembly? Load(AssemblyName assemblyName)
        {
            Check.IsNotNull(assemblyName, nameof(assemblyName));

            // Returning null for a name-less request tells the runtime this context does not
            // resolve it.
            if (assemblyName.Name == null)
                return default;

            // Returning the default context's own Assembly object keeps shared types identical
            // across contexts; a second copy loaded here would make casts between the two fail.
            if (_basePathResolver.TryMatchDefaultAssembly(assemblyName, out var result))
                return result;

            if (_basePathResolver.TryResolveAssemblyPath(assemblyName, out var dllPath))
            {
                return LoadAssemblyFromFilePath(dllPath);
            }

            return base.Load(assemblyName);
        }

        public Assembly LoadAssemblyFromBasePath(string assemblyName)
        {
            // Loads the name plus .dll under BasePath directly, skipping the shared-assembly
            // check; LoadFromAssemblyPath needs an absolute path, so BasePath must be absolute.
            return LoadAssemblyFromFilePath(_basePathResolver.CreateDirectAssemblyPath(assemblyName));
        }

        private Assembly LoadAssemblyFromFilePath(string path)
        {
            return LoadFromAssemblyPath(path);
        }

        /// <summary>
        /// While the returned scope is active, reflection loads such as Type.GetType resolve
        /// through this context; disposing it restores the previous one.
        /// </summary>
        ContextualReflectionScope IBasePathAssemblyLoadContext.EnterContextualReflection()
        {
            return EnterContextualReflection();
        }

        void IBasePathAssemblyLoadContext.Unload()
        {
            Unload();
        }
    }
}
