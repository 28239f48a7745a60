namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IIsolatedPluginLoader<out TPlugin>
{
    /// <summary>
    /// Loads and instantiates a plugin and returns a correctly-typed proxy to an instance of that plugin. 
    /// </summary>
    /// <param name="assemblyName">The fully-specified name of the assembly to load.</param>
    /// <param name="basePath">A path that can be used as the root for library lookups by this plugin.</param>
    /// <param name="sharedTypes">A set of types that will be defined both in the 'parent' context as well as the plugin context.</param>
    /// <param name="fullyQualifiedClassName">Name of the class to instantiate</param>
    /// <param name="args">A list of suitable arguments to pass to the constructor.</param>
    IIsolatedPluginProvider<TPlugin> Load(string assemblyName, string basePath, IReadOnlySet<Type> sharedTypes, string fullyQualifiedClassName, object?[] args);
}
