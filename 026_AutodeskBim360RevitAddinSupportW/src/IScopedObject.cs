/*
 * Disposable holder that exposes one Object of type T, covariant in T.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Wpf;

public interface IScopedObject<out T> : IDisposable
{
    T Object { get; }
}
