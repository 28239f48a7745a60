/*
 * Declares a queue that takes Revit event types as generic parameters, in four shapes: no
 * argument, an argument, a result, or both. Post returns void, so callers get no completion
 * signal, while ExecuteAsync returns a Task that callers can await for completion or TResult.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

public interface IScopedRevitEventQueue
{
    void Post<TScoped>(CancellationToken ct)
        where TScoped : IRevitEvent;

    void Post<TScoped, TArg>(TArg argument, CancellationToken ct)
        where TScoped : IRevitEventWithArg<TArg>;

    Task ExecuteAsync<TScoped>(CancellationToken ct)
        where TScoped : IRevitEvent;

    Task ExecuteAsync<TScoped, TArg>(TArg arg, CancellationToken ct)
        where TScoped : IRevitEventWithArg<TArg>;

    Task<TResult> ExecuteAsync<TScoped, TResult>(CancellationToken ct)
        where TScoped : IRevitEventWithResult<TResult>;

        Task<TResult> ExecuteAsync<TScoped, TArg, TResult>(TArg arg, CancellationToken ct)
            where TScoped : IRevitEventWithArgAndResult<TArg, TResult>;

    void Shutdown();
}
