/*
 * Caches the results of slow async lookups by cache key, so concurrent and later callers share one
 * computation. An entry whose attempt faulted or was canceled is replaced by a fresh attempt on
 * the next call.
 */
using Nito.AsyncEx;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Threading;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching
{
    public class ExpensiveLookupCache<TArgs, TResponse> : IExpensiveLookupCache<TArgs, TResponse>
    {
        /// <summary>
        /// Holds one lazy task per key. Entries are never removed, only replaced after a failed
        /// attempt.
        /// </summary>
        readonly ConcurrentDictionary<string, AsyncLazy<TResponse>> _cache = new ConcurrentDictionary<string, AsyncLazy<TResponse>>();

        public async Task<TResponse> GetCachedResponse(IExpensiveLookup<TArgs, TResponse> impl, TArgs arguments, CancellationToken ct)
        {
            Check.IsNotNull(impl, nameof(impl));
            Check.IsNotNull(arguments, nameof(arguments));

            var key = impl.GetCacheKey(arguments);

            var cancelThisCall = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using var registration = ct.Register(() => cancelThisCall.TrySetCanceled());

            var entry = _cache.AddOrUpdate(key, new AsyncLazy<TResponse>(async () =>
            {
                // Runs with CancellationToken.None because the result is shared, and one caller's
                // cancellation must not cancel the lookup for other callers.
                var result = await impl.GetResult(arguments, CancellationToken.None).ConfigureAwait(false);
                return result;
            }), (oldKey, oldValue) => {
                // Only update if the call failed in some way. This is to prevent temporary issues being cached.
                return oldValue.Task.IsFaulted || oldValue.Task.IsCanceled ? new AsyncLazy<TResponse>(async () =>
                {
                    var result = await impl.GetResult(arguments, CancellationToken.None).ConfigureAwait(false);
                    return result;
                }) : oldValue;
            });

            // If ct fires first, awaiting the canceled completedTask throws and abandons only this
            // call, while the shared lookup keeps running.
            var completedTask = await Task.WhenAny(entry.Task, cancelThisCall.Task).ConfigureAwait(false);
            await completedTask.ConfigureAwait(false);

            // Yields the cached value, or rethrows the lookup's own failure.
            var response = await entry.Task.ConfigureAwait(false);
            return response;
        }
    }
}
