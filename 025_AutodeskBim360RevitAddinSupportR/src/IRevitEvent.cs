/*
 * Contract for event work with no argument or result, given a cancellation token.
 */
using System.Threading;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitEvent
    {
        void Execute(CancellationToken ct);
    }
}
