/*
 * Runs one unit of Revit event work through a background external event and exposes its outcome as
 * something callers can await. The constructor stores the event, the work and a token; Run drives
 * the work, and awaiting the runner waits on a TaskCompletionSource that Run completes as success,
 * cancellation or fault, so that await only finishes after Run ends.
 */
using Autodesk.Extensions;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    internal class UnitOfRevitEventWorkRunner
    {
        private readonly TaskCompletionSource<bool> _tcs;
        private readonly IBackgroundExternalEvent _backgroundEvent;
        private readonly IUnitOfRevitEventWork _work;
        private readonly CancellationToken _ct;
        public UnitOfRevitEventWorkRunner(IBackgroundExternalEvent backgroundEvent, IUnitOfRevitEventWork work, CancellationToken ct)
        {
            Check.IsNotNull(backgroundEvent, nameof(backgroundEvent));
            Check.IsNotNull(work, nameof(work));

            _backgroundEvent = backgroundEvent;
            _work = work;
            _ct = ct;
            _tcs = new();
        }

        /// <summary>
        /// Makes the runner awaitable: await runner yields true on success, throws an
        /// OperationCanceledException when cancelled, and rethrows the work's exception on fault.
        /// </summary>
        public TaskAwaiter<bool> GetAwaiter()
        {
            return _tcs.Task.GetAwaiter();
        }

        public async Task Run(CancellationToken ct)
        {
            // The linked token cancels when either the Run token or the constructor token cancels.
            var combinedCancel = CancellationTokenSource.CreateLinkedTokenSource(ct, _ct);
            try
            {
                // ConfigureAwait(false) lets the rest of Run continue on any thread.
                await _backgroundEvent.Run(_work, combinedCancel.Token).ConfigureAwait(false);
                _tcs.SetResult(true);
            }
            catch (OperationCanceledException) when (combinedCancel.IsCancellationRequested)
            {
                // This branch applies only when one of the two tokens was actually cancelled; an
                // OperationCanceledException thrown with neither cancelled falls to the next catch
                // and faults the result.
                _tcs.SetCanceled();
            }
            catch (Exception e)
            {
                _tcs.SetException(e);
            }
            finally
            {
                // Disposing the linked source detaches it from both parent tokens.
                combinedCancel.Dispose();
            }
        }
    }
}
