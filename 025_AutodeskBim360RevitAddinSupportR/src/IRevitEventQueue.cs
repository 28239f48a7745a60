/*
 * Contract for queuing work that runs against the Revit UI application; every work item receives
 * the IUIApplication and a cancellation token. Post overloads return nothing, while ExecuteAsync
 * overloads return a Task that callers can await for completion or for a TResult. The TArg
 * overloads pass one argument alongside the work, and Shutdown and Dispose end the queue.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitEventQueue : IDisposable
    {
        void Post(Action<IUIApplication, CancellationToken> work, CancellationToken ct = default);
        void Post<TArg>(Action<IUIApplication, TArg, CancellationToken> work, TArg argument, CancellationToken ct = default);

        Task ExecuteAsync(Action<IUIApplication, CancellationToken> work, CancellationToken ct);
        Task ExecuteAsync<TArg>(Action<IUIApplication, TArg, CancellationToken> work, TArg argument, CancellationToken ct);

        Task<TResult> ExecuteAsync<TResult>(Func<IUIApplication, CancellationToken, TResult> work, CancellationToken ct);
        Task<TResult> ExecuteAsync<TArg, TResult>(Func<IUIApplication, TArg, CancellationToken, TResult> work, TArg argument, CancellationToken ct);

        void Shutdown();
    }
}
