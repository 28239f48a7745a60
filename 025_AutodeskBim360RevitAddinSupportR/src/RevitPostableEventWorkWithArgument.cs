/*
 * Same as the non-generic postable work, but an argument stored at construction is passed to the
 * action on each Execute. A cancellation is dropped only when the token is cancelled, and every
 * other exception is captured and handed to the exception dispatcher instead of propagating.
 */
using System.Runtime.ExceptionServices;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitPostableEventWork<TArg> : IUnitOfRevitEventWork
{
    private readonly IRevitExceptionDispatcher _revitExceptionDisplay;

    private readonly TArg _arg;

    private readonly Action<IUIApplication, TArg, CancellationToken> _work;
    

    public RevitPostableEventWork(IRevitExceptionDispatcher revitExceptionDisplay,
        Action<IUIApplication, TArg, CancellationToken> work, TArg argument)
    {
        Check.IsNotNull(work, nameof(work));
        Check.IsNotNull(revitExceptionDisplay, nameof(revitExceptionDisplay));
        _work = work;
        _revitExceptionDisplay = revitExceptionDisplay;
        _arg = argument;
    }

    public void Execute(IUIApplication app, CancellationToken ct)
    {
        try
        {
            _work(app, _arg, ct);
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
