using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf;

/// <summary>
/// Provides a scoped object that always constructs a new instance when requested
/// </summary>
/// <typeparam name="T">The requested object type</typeparam>
/// <remarks>
/// This type does not require that the requested object be registered with a ServiceCollection.
/// It uses the ServiceProvider.Create mechanism instead to resolve constructor dependencies.
/// Also, it always creates a new instance even if one already exists so neither 'singleton; nor
/// 'scoped' are appropriate to describe this object's life time.
/// </remarks>
/// <param name="provider">The service provider used</param>
/// <param name="args">Additional arguments that should be constructed when creating the object, the values will be disposed by this type</param>
[ExcludeFromCodeCoverage]
public sealed class ScopedCreatedObject<T> : IScopedObject<T>
{
    private readonly ScopedObjectImpl<T> _impl;

    public ScopedCreatedObject(IServiceProvider provider, params Func<IServiceProvider, IDisposable>[] args)
    {
        _impl = new ScopedObjectImpl<T>(provider, serviceProvider => serviceProvider.Create<T>(), true, args);
    }

    public T Object => _impl.Object;

    public void Dispose()
    {
        _impl.Dispose();
    }
}
