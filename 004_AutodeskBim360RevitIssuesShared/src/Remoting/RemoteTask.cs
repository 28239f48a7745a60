/*
 * Runs asynchronous work that is started in the constructor. A caller in another AppDomain holds a
 * proxy to it and can cancel the work or register a completion source that receives its outcome.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    /// Wrapper for in-progress asynchronous work that can easily
    /// be marshaled across AppDomains.
    /// </summary>
    public sealed class RemoteTask<T> : MarshalByRefObject, IRemoteTask<T>, IDisposable
    {
        private readonly CancellationTokenSource _cancelSource;
        private readonly Task<T> _task;

        public RemoteTask(Func<CancellationToken, Task<T>> starter)
            : this(starter, new CancellationTokenSource())
        {
        }

        public RemoteTask(Func<CancellationToken, Task<T>> starter, CancellationTokenSource cancelSource)
        {
            _cancelSource = cancelSource;

            // The starter runs here, so the work is already under way when the constructor
            // returns.
            _task = starter(_cancelSource.Token);
        }

        public void Cancel()
        {
            _cancelSource.Cancel();
        }

        public void Complete(IRemoteTaskCompletionSource<T> completionSource)
        {
            // Keeps the completion source's remoting lease alive until the continuation reports,
            // and is disposed after each outcome.
            Sponsor<IRemoteTaskCompletionSource<T>> sponsor = new Sponsor<IRemoteTaskCompletionSource<T>>(completionSource);
            // ExecuteSynchronously runs this on the thread that finished the task, or at once if
            // the task has already finished.
            _task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    try
                    {
                        // If these exceptions cannot be serialized for the remote call, the
                        // SerializationException is reported in their place.
                        completionSource.SetException(t.Exception.InnerExceptions.ToArray());
                    }
                    catch (SerializationException ex)
                    {
                        completionSource.SetException(ex);
                    }
                }
                else if (t.IsCanceled)
                {
                    completionSource.SetCanceled();
                }
                else
                {
                    try
                    {
                        completionSource.SetResult(t.Result);
                    }
                    catch (SerializationException ex)
                    {
                        completionSource.SetException(ex);
                    }
                }

                sponsor.Dispose();
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// This also disposes a source passed in by the caller; calling Cancel afterwards throws.
        /// </summary>
        public void Dispose()
        {
            _cancelSource.Dispose();
        }
    }
}
