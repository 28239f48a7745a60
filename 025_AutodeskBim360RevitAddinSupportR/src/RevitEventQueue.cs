/*
 * Queues work from any thread and runs it one unit at a time, in enqueue order, through runners
 * built around a shared background external event that supply each unit with the UI application.
 * Post wraps work so that its failures go to the exception dispatcher and the caller is never
 * told. ExecuteAsync wraps work in a waitable whose task carries the result, exception or
 * cancellation back to the awaiting caller. Both enqueue a runner onto the producer-consumer
 * queue, which a single loop started by the constructor drains until Shutdown completes the queue
 * and cancels that loop. Every public method throws ObjectDisposedException once Dispose has run.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;
using Nito.AsyncEx;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Provides functionality to queue work produced outside of (asynchronously)
/// and then consumed within the right context and control flow of Revit's main thread.
/// Unit test this as you would any other async module. Once ready, place it in
/// the constructor of your addin and it will just work with postable events.
/// </summary>
public sealed class RevitEventQueue : IRevitEventQueue, IDisposable
{
    private readonly IRevitExceptionDispatcher _revitExceptionDispatch;
    private readonly IBackgroundExternalEvent _backgroundEvent;

    private readonly AsyncProducerConsumerQueue<UnitOfRevitEventWorkRunner> _workQueue;
    /// <summary>
    /// The single consumer loop started by the constructor; Shutdown blocks until it ends.
    /// </summary>
    private readonly Task _activeTask;
    /// <summary>
    /// Its token is handed to ProcessQueue; Shutdown cancels it and Dispose disposes it.
    /// </summary>
    private readonly CancellationTokenSource _shutdown;
    private bool _disposed;

    public RevitEventQueue(IBackgroundExternalEvent backgroundEvent, IRevitExceptionDispatcher revitExceptionDispatch)
    {
        // Check the parameters
        Check.IsNotNull(backgroundEvent);
        Check.IsNotNull(revitExceptionDispatch);

        _backgroundEvent = backgroundEvent;
        _workQueue = new AsyncProducerConsumerQueue<UnitOfRevitEventWorkRunner>();
        _shutdown = new CancellationTokenSource();
        _activeTask = Task.Run(ProcessQueue);
        _revitExceptionDispatch = revitExceptionDispatch;
    }

    public void Dispose()
    {
        // Shutdown runs only on the first Dispose, and _disposed is set after it so that
        // Shutdown's own EnsureNotDisposed check still passes.
        if (!_disposed)
            Shutdown();
        _disposed = true;
        _shutdown.Dispose();
    }

    public void Shutdown()
    {
        EnsureNotDisposed();

        // The queue is completed first, so later enqueues fail and the loop can see that no more
        // output will arrive; the cancel then ends any wait the loop is in.
        _workQueue.CompleteAdding();
        _shutdown.Cancel();
        try
        {
            // Blocks the calling thread until ProcessQueue ends; the empty catch swallows the
            // cancellation or any fault the loop ended with, so Shutdown returns normally.
            _activeTask.Wait();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Fire-and-forget: this returns as soon as the runner is enqueued, and exceptions from the
    /// work reach the exception dispatcher instead of the caller.
    /// </summary>
    public void Post(Action<IUIApplication, CancellationToken> work, CancellationToken ct = default)
    {
        EnsureNotDisposed();

        var postedWork = new RevitPostableEventWork(_revitExceptionDispatch, work);
        var runner = new UnitOfRevitEventWorkRunner(_backgroundEvent, postedWork, ct);
        _workQueue.Enqueue(runner, ct);
    }

    public void Post<TArg>(Action<IUIApplication, TArg, CancellationToken> work, TArg argument,
        CancellationToken ct = default)
    {
        EnsureNotDisposed();

        var postedWork = new RevitPostableEventWork<TArg>(_revitExceptionDispatch, work, argument);
        var runner = new UnitOfRevitEventWorkRunner(_backgroundEvent, postedWork, ct);
        _workQueue.Enqueue(runner, ct);
    }

    public async Task ExecuteAsync(Action<IUIApplication, CancellationToken> work, CancellationToken ct)
    {
        EnsureNotDisposed();

        // The action is wrapped in a function returning true so that it reuses the result path;
        // the bool is discarded.
        _ = await ExecuteAsync((app, lct) =>
        {
            work(app, lct);
            return true;
        }, ct);
    }

    public async Task ExecuteAsync<TArg>(Action<IUIApplication, TArg, CancellationToken> work, TArg argument,
        CancellationToken ct)
    {
        EnsureNotDisposed();

        _ = await ExecuteAsync((app, larg, lct) =>
        {
            work(app, larg, lct);
            return true;
        }, argument, ct);
    }

    public async Task<TResult> ExecuteAsync<TResult>(Func<IUIApplication, CancellationToken, TResult> work,
        CancellationToken ct)
    {
        EnsureNotDisposed();

        var waitable = new RevitWaitableEventWork<TResult>(work);
        // First waits for the runner; the waitable's task, completed by its Execute, then yields
        // the result or rethrows the work's exception or cancellation.
        await WaitForEventRun(waitable, ct).ConfigureAwait(false);
        var result = await waitable;
        return result;
    }

    public async Task<TResult> ExecuteAsync<TArg, TResult>(Func<IUIApplication, TArg, CancellationToken, TResult> work,
        TArg argument, CancellationToken ct)
    {
        EnsureNotDisposed();

        var waitable = new RevitWaitableEventWork<TArg, TResult>(work, argument);
        await WaitForEventRun(waitable, ct).ConfigureAwait(false);
        var result = await waitable;
        return result;
    }

    private async Task WaitForEventRun(IUnitOfRevitEventWork waitable, CancellationToken ct)
    {
        var runner = new UnitOfRevitEventWorkRunner(_backgroundEvent, waitable, ct);
        // EnqueueAsync takes ct, so a cancelled token can stop the enqueue before the work is
        // queued.
        await _workQueue.EnqueueAsync(runner, ct).ConfigureAwait(false);
        await runner;
    }

    private async Task ProcessQueue()
    {
        var ct = _shutdown.Token;
        // OutputAvailableAsync returns false once the queue is completed and empty, which ends the
        // loop; each runner is awaited before the next dequeue, so units never overlap.
        while (await _workQueue.OutputAvailableAsync(ct).ConfigureAwait(false))
        {
            var runner = await _workQueue.DequeueAsync(ct).ConfigureAwait(false);
            await runner.Run(ct).ConfigureAwait(false);
        }
    }

    private void EnsureNotDisposed()
    {
        if (_disposed)
            throw new ObjectDisposedException(GetType().FullName);
    }
}
