/*
 * Adds disposal and creation of instances by class name and constructor arguments to a reflection
 * scope.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IIsolatedAssemblyContext : IContextScopeProvider, IDisposable
{
    object CreateInstance(string fullyQualifiedClassName, object?[] args);
}
