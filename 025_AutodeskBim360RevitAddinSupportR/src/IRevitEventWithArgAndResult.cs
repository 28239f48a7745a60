/*
 * Contract for event work that maps an argument to a result under a cancellation token.
 */
using System.Threading;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitEventWithArgAndResult<in TArg, out TResult>
    {
        TResult Execute(TArg arg, CancellationToken ct);
    }
}
