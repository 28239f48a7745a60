/*
 * Loads a plugin by getting an isolated context for an assembly and base path from the context
 * loader, then building a ContextBasedPluginProvider that instantiates the requested class in it.
 * The context loader may hand back an existing context for the same path and assembly, but each
 * Load call creates a new plugin instance wrapped by the same adapter factory. The caller owns the
 * returned provider and disposes it to dispose the plugin.
 */
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    public sealed class ContextPluginLoader<TPlugin> : IIsolatedPluginLoader<TPlugin>
    {
        private readonly IIsolatedAssemblyContextLoader _contextLoader;
        private readonly IRemoteAdapterFactory<TPlugin> _wrapperFactory;
        public ContextPluginLoader(IIsolatedAssemblyContextLoader contextLoader, IRemoteAdapterFactory<TPlugin> wrapperFactory)
        {
            Check.IsNotNull(contextLoader, nameof(contextLoader));
            Check.IsNotNull(wrapperFactory, nameof(wrapperFactory));

            _contextLoader = contextLoader;
            _wrapperFactory = wrapperFactory;
        }

        public IIsolatedPluginProvider<TPlugin> Load(string assemblyName, string basePath, IReadOnlySet<Type> sharedTypes, string fullyQualifiedClassName, object?[]? args)
        {
            var context = _contextLoader.Load(assemblyName, basePath, sharedTypes);
            var plugin = new ContextBasedPluginProvider<TPlugin>(context, _wrapperFactory, fullyQualifiedClassName, args);
            return plugin;
        }
    }
}
