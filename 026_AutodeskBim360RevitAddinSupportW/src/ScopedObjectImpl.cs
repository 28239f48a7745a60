using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf;

/// <summary>
/// Shared body of the scoped objects: opens a service scope, constructs the additional arguments in it,
/// then the object; disposing releases the object (when owned), the scope and the arguments in reverse order.
/// </summary>
/// <typeparam name="T">The requested object type</typeparam>
internal sealed class ScopedObjectImpl<T> : IScopedObject<T>
{
    private readonly IServiceScope _scope;
    private readonly IDisposable[] _args;
    private readonly bool _ownsObject;

    public ScopedObjectImpl(IServiceProvider provider, Func<IServiceProvider, T> factory, bool ownsObject,
        Func<IServiceProvider, IDisposable>[] args)
    {
        Check.IsNotNull(provider, nameof(provider));
        Check.IsNotNull(factory, nameof(factory));

        _ownsObject = ownsObject;
        _scope = provider.CreateScope();
        _args = (args ?? Array.Empty<Func<IServiceProvider, IDisposable>>())
            .Select(arg => arg(_scope.ServiceProvider))
            .ToArray();
        Object = factory(_scope.ServiceProvider);
    }

    public T Object { get; }

    public void Dispose()
    {
        if (_ownsObject)
        {
            (Object as IDisposable)?.Dispose();
        }

        _scope.Dispose();

        for (var i = _args.Length - 1; i >= 0; i--)
        {
            _args[i]?.Dispose();
        }
    }
}
