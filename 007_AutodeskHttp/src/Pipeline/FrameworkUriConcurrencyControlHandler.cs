using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Limits concurrent requests per host to the pipeline's connection limit, or the runtime's default connection limit
    /// (only .NET Framework has one, which is why the pipelines add this handler there alone).
    /// </summary>
    public sealed class FrameworkUriConcurrencyControlHandler : RestClientPipelineDelegatingHandler, IDisposable
    {
        private readonly ConcurrentDictionary<string, SemaphoreSlim> _semaphores = new ConcurrentDictionary<string, SemaphoreSlim>();

        public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
#pragma warning disable SYSLIB0014
            int limit = context.Pipeline?.Options?.ConnectionLimit ?? ServicePointManager.DefaultConnectionLimit;
#pragma warning restore SYSLIB0014
            Uri uri = context.RequestContext.HttpRequest.RequestUri;
            var semaphore = _semaphores.GetOrAdd($"{uri.Scheme}://{uri.Authority}#{limit}", _ => new SemaphoreSlim(limit, limit));

            await semaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                semaphore.Release();
            }
        }

        public void Dispose()
        {
            foreach (var semaphore in _semaphores.Values)
            {
                semaphore.Dispose();
            }
        }
    }
}
