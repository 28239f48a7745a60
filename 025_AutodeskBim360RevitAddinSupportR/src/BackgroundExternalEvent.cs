/*
 * Run stores the pending work under a lock, raises the host event and returns that work's task.
 * When the host calls back, Execute takes the pending work, runs it and completes the task.
 * _pending holds one item at a time, and a refused raise faults the task at once.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Runs units of work in the host's API context: each run raises one host external event and completes
/// when the host has called back and the work has executed (or failed, or was cancelled).
/// </summary>
public sealed class BackgroundExternalEvent : IBackgroundExternalEvent, IExternalEventHandler
{
    private readonly object _lock = new();
    private readonly IExternalEvent _externalEvent;
    private PendingWork? _pending;

    public BackgroundExternalEvent(IExternalEventStatic externalEventStatic)
    {
        Check.IsNotNull(externalEventStatic, nameof(externalEventStatic));
        _externalEvent = externalEventStatic.Create(this);
    }

    public Task Run(IUnitOfRevitEventWork work, CancellationToken ct)
    {
        Check.IsNotNull(work, nameof(work));

        var pending = new PendingWork(work, ct);
        lock (_lock)
        {
            // The work is stored before Raise, so it is already in place if the host calls Execute
            // right away.
            _pending = pending;
        }

        var request = _externalEvent.Raise();
        // On Denied or TimedOut the work is withdrawn, unless a later Run has already replaced it,
        // and the task is faulted.
        if (request is ExternalEventRequest.Denied or ExternalEventRequest.TimedOut)
        {
            Take(pending);
            pending.Done.TrySetException(new InvalidOperationException($"The host did not accept the external event: {request}"));
        }

        // Cancelling the token cancels the task even if Execute never comes. The registration is
        // disposed once the task finishes by any path.
        var registration = ct.Register(() => pending.Done.TrySetCanceled(ct));
        pending.Done.Task.ContinueWith(_ => registration.Dispose(), TaskScheduler.Default);
        return pending.Done.Task;
    }

    public void Execute(IUIApplication app)
    {
        PendingWork? pending;
        lock (_lock)
        {
            pending = _pending;
            _pending = null;
        }

        // Work whose token was cancelled before the host got to it is not run.
        if (pending is null || pending.Ct.IsCancellationRequested)
        {
            pending?.Done.TrySetCanceled(pending.Ct);
            return;
        }

        try
        {
            // An OperationCanceledException counts as cancellation only when this token requested
            // it; otherwise it faults the task like any other exception.
            pending.Work.Execute(app, pending.Ct);
            pending.Done.TrySetResult(true);
        }
        catch (OperationCanceledException) when (pending.Ct.IsCancellationRequested)
        {
            pending.Done.TrySetCanceled(pending.Ct);
        }
        catch (Exception e)
        {
            pending.Done.TrySetException(e);
        }
    }

    public string GetName() => nameof(BackgroundExternalEvent);

    public void Dispose() => _externalEvent.Dispose();

    private void Take(PendingWork pending)
    {
        lock (_lock)
        {
            if (ReferenceEquals(_pending, pending))
            {
                _pending = null;
            }
        }
    }

    private sealed class PendingWork
    {
        public PendingWork(IUnitOfRevitEventWork work, CancellationToken ct)
        {
            Work = work;
            Ct = ct;
        }

        public IUnitOfRevitEventWork Work { get; }

        public CancellationToken Ct { get; }

        /// <summary>
        /// RunContinuationsAsynchronously keeps awaiting code from running inline on the host's
        /// thread inside Execute.
        /// </summary>
        public TaskCompletionSource<bool> Done { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
    }
}
