/*
 * Contract for event work that produces a result under a cancellation token.
 */
using System.Threading;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitEventWithResult<out TResult>
    {
        TResult Execute(CancellationToken ct);
    }
}
