/*
 * Holds a sponsored handle to an object in another application domain and lets derived classes
 * turn that object's asynchronous operations into local tasks. Derived classes call
 * ConvertRemoteTask with a selector that starts an operation on Instance. The returned remote task
 * is sponsored only until its result arrives. Disposing releases the sponsor of the wrapped
 * object.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    /// Base class for remote sponsored objects.
    /// </summary>
    /// <typeparam name="T">Type of the underlying object.</typeparam>
    public class RemoteSponsoredObject<T> : IDisposable
        where T : class
    {
        /// <summary>
        /// Sponsor object.
        /// </summary>
        private readonly ISponsor<T> _interop;

        /// <summary>
        /// Creates a new instance of the <see cref="RemoteSponsoredObject{T}"/> class.
        /// </summary>
        /// <param name="sponsored">Pointer to a sponsored object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sponsored"/> is <c>null</c></exception>
        protected RemoteSponsoredObject(ISponsor<T> sponsored)
        {
            // Null is rejected here, so Instance and Dispose never need to check _interop.
            _interop = (sponsored ?? throw new ArgumentNullException(nameof(sponsored)));
        }

        /// <summary>
        /// Gets the underlying remote object.
        /// </summary>
        protected T Instance => _interop.Instance;

        /// <summary>
        /// Converts a result of the <see cref="IRemoteTask{TReturn}"/> run on remote domain to a <see cref="Task"/> on the application domain.
        /// </summary>
        /// <typeparam name="TReturn">Type of the return value of the task.</typeparam>
        /// <param name="func">Function identifying the method to execute.</param>
        /// <param name="ct">Token to cancel the wait for the remote task.</param>
        /// <returns>A <see cref="Task"/> that represents the work queued from the remote domain.</returns>
        protected async Task<TReturn> ConvertRemoteTask<TReturn>(Func<T, IRemoteTask<TReturn>> func, CancellationToken ct)
        {
            // The remote task gets its own sponsor for the length of the await. The using block
            // disposes it when the result arrives, when the wait is cancelled or faults, or when
            // the await throws. If func throws, no sponsor is created.
            using (var remoteTask = new Sponsor<IRemoteTask<TReturn>>(func(Instance)))
            {
                // ConfigureAwait(false) lets the rest of the method run on any thread instead of
                // the captured context.
                return await remoteTask.Instance.Complete(ct).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Releases the managed resources used by this <see cref="RemoteSponsoredObject{T}"/>.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The sponsor is released only on explicit disposal. When disposing is false,
                // nothing is released.
                _interop.Dispose();
            }
        }

        /// <summary>
        /// Releases the managed resources used by this <see cref="RemoteSponsoredObject{T}"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
