/*
 * Creates one plugin object inside an isolated assembly context and exposes it as TPlugin through
 * an adapter. The constructor asks the context to instantiate the class by its fully qualified
 * name with the given constructor arguments, then passes that object and the context to the
 * adapter factory, whose result becomes Instance. Disposing disposes Instance when it is
 * IDisposable; the context itself is left alone.
 */
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    public sealed class ContextBasedPluginProvider<TPlugin> : IIsolatedPluginProvider<TPlugin>
    {
        public ContextBasedPluginProvider(IIsolatedAssemblyContext context, IRemoteAdapterFactory<TPlugin> adapterFactory,
            string fullyQualifiedClassName, object?[]? args)
        {
            Check.IsNotNull(context, nameof(context));
            Check.IsNotNull(adapterFactory, nameof(adapterFactory));

            Instance = adapterFactory.Create(context.CreateInstance(fullyQualifiedClassName, args), context);
        }

        public TPlugin Instance { get; }

        public void Dispose()
        {
            (Instance as IDisposable)?.Dispose();
        }
    }
}
