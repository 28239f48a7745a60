/*
 * Runs a fire-and-forget action with the UI application and a token, without letting failures
 * escape to the runner. When the token is cancelled, an OperationCanceledException is dropped
 * silently; any other exception is captured and passed to the exception dispatcher.
 */
using System.Runtime.ExceptionServices;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitPostableEventWork : IUnitOfRevitEventWork
{
    private readonly IRevitExceptionDispatcher _revitExceptionDisplay;

    private readonly Action<IUIApplication, CancellationToken> _work;

    public RevitPostableEventWork(IRevitExceptionDispatcher revitExceptionDisplay,
        Action<IUIApplication, CancellationToken> work)
    {
        Check.IsNotNull(work, nameof(work));
        Check.IsNotNull(revitExceptionDisplay, nameof(revitExceptionDisplay));
        _work = work;
        _revitExceptionDisplay = revitExceptionDisplay;
    }

    public void Execute(IUIApplication app, CancellationToken ct)
    {
        try
        {
            _work(app, ct);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
        }
        catch (Exception e) when (CaptureException(e, out var dispatch))
        {
            _revitExceptionDisplay.DispatchException(dispatch!);
        }
    }

    private static bool CaptureException(Exception e, out ExceptionDispatchInfo dispatch)
    {
        dispatch = ExceptionDispatchInfo.Capture(e);
        return true;
    }
}
