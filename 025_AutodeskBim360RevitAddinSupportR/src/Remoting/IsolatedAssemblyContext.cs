/*
 * Owns a base-path assembly load context for one plugin assembly and creates objects from that
 * assembly. The load context is built by the factory once, at construction, and each
 * CreateInstance call enters contextual reflection, loads the plugin assembly from the base path
 * and instantiates the named class inside it.
 */
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    public sealed class IsolatedAssemblyContext : IIsolatedAssemblyContext
    {
        private readonly IBasePathAssemblyLoadContext _pluginAssemblyLoadingContext;
        private readonly string _assemblyName;
        public IsolatedAssemblyContext(IBasePathAssemblyLoadContextFactory contextFactory, string assemblyName,
            string basePath, IReadOnlySet<Type> typesToShare)
        {
            Check.IsNotNull(contextFactory, nameof(contextFactory));
            Check.IsNotNullOrWhitespace(assemblyName, nameof(assemblyName));

            _assemblyName = assemblyName;
            // basePath and typesToShare are not checked here; they pass straight to the factory.
            _pluginAssemblyLoadingContext = contextFactory.Create(basePath, typesToShare);
        }

        public object CreateInstance(string fullyQualifiedClassName, object?[]? args)
        {
            // Entering contextual reflection first means assemblies the plugin constructor loads
            // by reflection resolve in this context; the scope ends when the using block exits,
            // even on exception.
            using (EnterContextualReflection())
            {
                var assembly = _pluginAssemblyLoadingContext.LoadAssemblyFromBasePath(_assemblyName);

                // The class lookup is case-sensitive; args pick the constructor, and null args
                // select a parameterless one. A class missing from the assembly yields null, which
                // becomes an InvalidOperationException naming the class, assembly and base path.
                var plugin = assembly.CreateInstance(fullyQualifiedClassName, false, BindingFlags.Default, null, args, null, null)
                    ?? throw new InvalidOperationException($"Unable to create instance of {fullyQualifiedClassName} from {_assemblyName} in base path {_pluginAssemblyLoadingContext.BasePath}");
                
                return plugin;
            }
        }
        
        /// <summary>
        /// The returned scope must be disposed to restore the previous contextual reflection
        /// context.
        /// </summary>
        public IDisposable EnterContextualReflection()
        {
            return _pluginAssemblyLoadingContext.EnterContextualReflection();
        }

        public void Dispose()
        {
        }
    }
}
