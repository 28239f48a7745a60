/*
 * Lets remote code complete a local Task through a proxy; as with TaskCompletionSource, only one
 * Set call can succeed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    /// Wrapper for <see cref="TaskCompletionSource{T}" /> that uses inheritence rather than composition so that it can be easily passed across AppDomains
    /// </summary>
    public class RemoteTaskCompletionSource<T> : MarshalByRefObject, IRemoteTaskCompletionSource<T>
    {
        private readonly CancellationToken _outerCancellationToken;
        private readonly TaskCompletionSource<T> _tcs = new TaskCompletionSource<T>();

        public RemoteTaskCompletionSource(CancellationToken outerCancellationToken)
        {
            _outerCancellationToken = outerCancellationToken;
        }

        public void SetResult(T result)
        {
            _tcs.SetResult(result);
        }

        public void SetException(Exception exception)
        {
            _tcs.SetException(exception);
        }

        public void SetException(Exception[] exception)
        {
            _tcs.SetException(exception);
        }

        public void SetCanceled()
        {
            // If the caller's token was cancelled, the task is cancelled with that token, so the
            // OperationCanceledException seen by awaiters carries it.
            if (_outerCancellationToken.IsCancellationRequested)
            {
                // TrySetCanceled fails when the task has already completed, and that is reported
                // as an InvalidOperationException.
                if (!_tcs.TrySetCanceled(_outerCancellationToken))
                {
                    throw new InvalidOperationException("Unable to set token into RemoteTaskCompletionSource for cancellation");
                }
            }
            else
            {
                // Otherwise the task is cancelled with no token attached.
                _tcs.SetCanceled();
            }
        }

        public Task<T> Task => _tcs.Task;
    }
}
