/*
 * Captures nothing itself: it schedules the rethrow of an already captured exception on the
 * current thread's dispatcher at Input priority, so it surfaces later in that dispatcher's loop,
 * keeping its original stack trace.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Windows.Threading;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

[ExcludeFromCodeCoverage]
public class RevitExceptionDispatcher : IRevitExceptionDispatcher
{
    public void DispatchException(ExceptionDispatchInfo e)
    {
        Check.IsNotNull(e);

        var owner = Dispatcher.CurrentDispatcher;
        owner.BeginInvoke(DispatcherPriority.Input, new Action(e.Throw));
    }
}
