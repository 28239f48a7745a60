/*
 * Contract for event work that takes one argument and a cancellation token.
 */
using System.Threading;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitEventWithArg<in TArg>
    {
        void Execute(TArg arg, CancellationToken ct);
    }
}
