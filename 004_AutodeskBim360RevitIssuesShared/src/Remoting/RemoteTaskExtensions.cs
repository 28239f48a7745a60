using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public static class RemoteTaskExtensions
    {
        /// <summary>
        /// Waits for the remote task to complete using an <see cref="IRemoteTaskCompletionSource{T}"/>,
        /// and on completion copies the results into a local <see cref="Task{T}"/>.
        /// </summary>
        public static async Task<T> Complete<T>(this IRemoteTask<T> remoteTask, CancellationToken ct)
        {
            var result = new RemoteTaskCompletionSource<T>(ct);

            using (ct.Register(() => { remoteTask.Cancel(); }))
            {
                remoteTask.Complete(result);

                T localResult = await result.Task.ConfigureAwait(false);

                return localResult;
            }
        }

        /// <summary>
        /// Converts a remote task to a local task, operating on a serializable copy of this task instance
        /// </summary>
        public static async Task<T> ToLocalTask<T>(this IRemoteTask<T> remoteTask, CancellationToken ct)
        {
            var sponsoredRemoteTask = new Sponsor<IRemoteTask<T>>(remoteTask);

            try
            {
                T result = await sponsoredRemoteTask.Instance.Complete(ct).ConfigureAwait(false);
                return result;
            }
            finally
            {
                sponsoredRemoteTask?.Dispose();
            }
        }
    }
}
