/*
 * Caches isolated assembly contexts by base path and assembly name so repeated loads of the same
 * plugin assembly share one load context. Contexts are created on first request and kept until the
 * loader is disposed, which disposes each cached context.
 */
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    public sealed class IsolatedAssemblyContextLoader : IIsolatedAssemblyContextLoader
    {
        private readonly IBasePathAssemblyLoadContextFactory _contextFactory;
        private readonly Dictionary<string, IIsolatedAssemblyContext> _contexts;

        public IsolatedAssemblyContextLoader(IBasePathAssemblyLoadContextFactory contextFactory)
        {
            Check.IsNotNull(contextFactory, nameof(contextFactory));

            _contextFactory = contextFactory;
            _contexts = new ();
        }

        public IIsolatedAssemblyContext Load(string assemblyName, string basePath, IReadOnlySet<Type> sharedTypes)
        {
            Check.IsNotNullOrWhitespace(basePath, nameof(basePath));
            Check.IsNotNullOrWhitespace(assemblyName, nameof(assemblyName));

            // The key is plain concatenation: basePath C:\Plugins with assemblyName Tool gives
            // C:\PluginsTool.
            string key = basePath + assemblyName;
            // A cache hit returns the existing context as is, even if sharedTypes differs from the
            // first call.
            if (_contexts.TryGetValue(key, out var context))
                return context;

            // The assignment both stores the new context and returns it.
            return _contexts[key] = new IsolatedAssemblyContext(_contextFactory, assemblyName, basePath, sharedTypes);
        }

        public void Dispose()
        {
            foreach (var context in _contexts.Values)
            {
                context.Dispose();
            }
        }
    }
}
