using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf;

/// <summary>
/// Provides a scoped object that creates (or reuses) a scoped object instance of the requested interface type
/// </summary>
/// <typeparam name="T">The requested interface to provide</typeparam>
/// <remarks>
/// This type does require that the interface is registed with a ServiceCollection, but it does not require
/// the 3rd party apply the [Service] attribute to the implementation type. This type is meant to be a method
/// local variable, so it is essentially scoped to the method, and it will Dispose the created instance for you.
/// </remarks>
/// <param name="provider">The service provider to use</param>
/// <param name="args">Additional arguments that should be constructed when creating the object, the arg values will be disposed by this type</param>
[ExcludeFromCodeCoverage]
public sealed class ScopedRequiredObject<T> : IScopedObject<T>
{
    private readonly ScopedObjectImpl<T> _impl;

    public ScopedRequiredObject(IServiceProvider provider, params Func<IServiceProvider, IDisposable>[] args)
    {
        _impl = new ScopedObjectImpl<T>(provider, serviceProvider => serviceProvider.GetRequiredService<T>(), false, args);
    }

    public T Object => _impl.Object;

    public void Dispose()
    {
        _impl.Dispose();
    }
}
