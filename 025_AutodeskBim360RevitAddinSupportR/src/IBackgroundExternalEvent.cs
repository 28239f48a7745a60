/*
 * Contract for a disposable event that runs one unit of Revit event work asynchronously under a
 * cancellation token.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IBackgroundExternalEvent : IDisposable
    {
        Task Run(IUnitOfRevitEventWork work, CancellationToken ct);
    }
}
