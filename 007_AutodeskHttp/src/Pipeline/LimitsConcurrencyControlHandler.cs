using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;


namespace Autodesk.Http.Pipeline
{
    public class LimitsConcurrencyControlHandler : RestClientPipelineHandlerBase
    {
        private readonly IUriConcurrencyMap _concurrencyMap;
        private readonly IServicePointManager _servicePointManager;
        private readonly bool _useServicePoints;

        /// <summary>
        /// Constructs a new <see cref="LimitsConcurrencyControlHandler"/>.
        /// </summary>
        /// <param name="concurrencyMap">The concurrency map.</param>
        /// <param name="servicePointManager">The service point manager wrapper.</param>
        /// <param name="isNetFramework">
        /// Whether or not the framework being used is .Net Framework or not (i.e. .Net Core).
        /// </param>
        protected LimitsConcurrencyControlHandler(IUriConcurrencyMap concurrencyMap, IServicePointManager servicePointManager, bool isNetFramework)
        {
            Check.IsNotNull(concurrencyMap, nameof(concurrencyMap));
            Check.IsNotNull(servicePointManager, nameof(servicePointManager));
            _concurrencyMap = concurrencyMap;
            _servicePointManager = servicePointManager;
            _useServicePoints = isNetFramework;
        }


        public async override Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            Uri uri = context.RequestContext.HttpRequest.RequestUri;
            ISemaphore semaphore = null;

            //options @ pipeline always takes precedence
            if (context.Pipeline?.Options?.ConnectionLimit != null)
                semaphore = _concurrencyMap.GetSemaphore(uri, context.Pipeline.Options.ConnectionLimit.Value);
            else if (_useServicePoints) //framework has a default, core doesn't
                semaphore = _concurrencyMap.GetSemaphore(uri, _servicePointManager.GetDefaultConnectionLimit());

            if (semaphore != null)
            {
                await semaphore.Wait(cancellationToken).ConfigureAwait(false);
                try
                {
                    await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    semaphore.Release();
                }
            }
            else
                await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
        }
    }
}
