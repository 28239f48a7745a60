/*
 * Wraps a function whose outcome completes a TaskCompletionSource; awaiting the object awaits that
 * task through GetAwaiter. Execute sets the result, marks the task cancelled when the token is
 * cancelled, or stores any other exception so that it is rethrown to the awaiter.
 */
using System.Runtime.CompilerServices;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitWaitableEventWork<TResult>
    : IUnitOfRevitEventWork
{
    private readonly TaskCompletionSource<TResult> _tcs = new();
    private readonly Func<IUIApplication, CancellationToken, TResult> _work;

    public RevitWaitableEventWork(Func<IUIApplication, CancellationToken, TResult> work)
    {
        Check.IsNotNull(work, nameof(work));
        _work = work;
    }

    #region IUnitOfRevitEventWork Members

    public TaskAwaiter<TResult> GetAwaiter()
    {
        return _tcs.Task.GetAwaiter();
    }

    public void Execute(IUIApplication app, CancellationToken ct)
    {
        try
        {
            // The task can complete only once, so a second Execute would make SetResult throw.
            _tcs.SetResult(_work(app, ct));
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            _tcs.SetCanceled();
        }
        catch (Exception e)
        {
            _tcs.SetException(e);
        }
    }

    #endregion
}
