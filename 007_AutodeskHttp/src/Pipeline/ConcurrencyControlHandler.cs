using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Provides scaled concurrency control
    /// </summary>
    public sealed class ConcurrencyControlHandler : RestClientPipelineDelegatingHandler, IDisposable
    {
        private readonly TimeSpan? _concurrencyTimeout;
        private readonly SemaphoreSlim _concurrencyProtection;
        private readonly bool _shouldDisposeConcurrencyProtection;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="maximumConcurrency">The number of concurrent requests to allow</param>
        public ConcurrencyControlHandler(int maximumConcurrency)
            : this(maximumConcurrency, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="maximumConcurrency">The number of concurrent requests to allow</param>
        /// <param name="timeout">The timeout to wait for the pipeline to exit (pass null for infinite timeout)</param>
        public ConcurrencyControlHandler(int maximumConcurrency, TimeSpan timeout)
            : this(maximumConcurrency, (TimeSpan?)timeout)
        {
        }

        private ConcurrencyControlHandler(int maximumConcurrency, TimeSpan? timeout)
            : this(new SemaphoreSlim(maximumConcurrency, maximumConcurrency), timeout, true)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="semaphoreSlim">The semaphore embodying the concurrency guarantee</param>
        /// <param name="timeout">The timeout to wait for the pipeline to exit (pass null for infinite timeout)</param>
        public ConcurrencyControlHandler(SemaphoreSlim semaphoreSlim, TimeSpan? timeout)
            : this(semaphoreSlim, timeout, false)
        {
        }

        private ConcurrencyControlHandler(SemaphoreSlim semaphoreSlim, TimeSpan? timeout, bool shouldDisposeSemaphore)
        {
            _concurrencyProtection = semaphoreSlim;
            _concurrencyTimeout = timeout;
            _shouldDisposeConcurrencyProtection = shouldDisposeSemaphore;
        }

        /// <summary>
        /// Allow for pipeline cleanup
        /// </summary>
        public void Dispose()
        {
            if (_shouldDisposeConcurrencyProtection)
            {
                _concurrencyProtection.Dispose();
            }
        }

        /// <summary>
        /// Allow for invocation of the pipeline through each of the handlers
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cancellationToken"></param>
        public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            if (_concurrencyTimeout.HasValue)
            {
                var receivedToken = await _concurrencyProtection.WaitAsync(_concurrencyTimeout.Value, cancellationToken).ConfigureAwait(false);
                if (!receivedToken)
                {
                    throw new TimeoutException($"Concurrency control timed out after waiting {_concurrencyTimeout.Value}");
                }
            }
            else
            {
                await _concurrencyProtection.WaitAsync(cancellationToken).ConfigureAwait(false);
            }

            try
            {
                await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _concurrencyProtection.Release();
            }
        }
    }
}
