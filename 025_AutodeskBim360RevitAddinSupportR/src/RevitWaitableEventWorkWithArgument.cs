/*
 * Generic-argument form of the waitable work: the argument stored at construction is passed to the
 * function. Execute completes the task awaited through GetAwaiter with the result, with
 * cancellation when the token is cancelled, or with any other exception, which the awaiter then
 * rethrows.
 */
using System.Runtime.CompilerServices;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitWaitableEventWork<TArg, TResult>
    : IUnitOfRevitEventWork
{
    private readonly TaskCompletionSource<TResult> _tcs = new();

    private readonly TArg _arg;
    private readonly Func<IUIApplication, TArg, CancellationToken, TResult> _work;

    public RevitWaitableEventWork(Func<IUIApplication, TArg, CancellationToken, TResult> work, TArg argument)
    {
        Check.IsNotNull(work, nameof(work));
        _work = work;
        _arg = argument;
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
            _tcs.SetResult(_work(app, _arg, ct));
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
