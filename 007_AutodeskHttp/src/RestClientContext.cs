/*
 * Carries everything one pipeline run needs: the pipeline, runtime details, the request and
 * response contexts and a service provider. All of these are required at construction and fixed
 * afterwards. Handlers share data through the Properties bag, and the context owns any disposable
 * objects placed there, releasing them when it is disposed.
 */
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Http
{
    public class RestClientContext : IRestClientContext, IDisposable
    {
        private bool _disposed;
        /// <summary>
        /// Backs Properties. Any IDisposable value stored here is disposed together with the
        /// context, so store only objects whose lifetime the context may end.
        /// </summary>
        private readonly Dictionary<string, object> _propertiesBag = new();
        
        /// <summary>
        /// A new pipeline context for internal operations
        /// </summary>
        /// <param name="pipeline">The pipeline being executed.</param>
        /// <param name="runtime">The runtime context to initiate this pipeline operation.</param>
        /// <param name="requestContext">A context regarding the request that caused this pipeline operation.</param>
        /// <param name="responseContext">A context regarding the result of the request operation.</param>
        /// <param name="serviceProvider">A current service provider available to the pipeline operation</param>
        public RestClientContext(IRestRequestClientPipeline pipeline, IRuntimeContext runtime, IRestRequestContext requestContext, IRestResponseContext responseContext, IServiceProvider serviceProvider)
        {
            Check.IsNotNull(pipeline, nameof(pipeline));
            Check.IsNotNull(runtime, nameof(runtime));
            Check.IsNotNull(requestContext, nameof(requestContext));
            Check.IsNotNull(responseContext, nameof(responseContext));
            Check.IsNotNull(serviceProvider, nameof(serviceProvider));

            Pipeline = pipeline;
            RequestContext = requestContext;
            ResponseContext = responseContext;
            RuntimeContext = runtime;
            RequestProvider = serviceProvider;
        }

        public IRestRequestClientPipeline Pipeline { get; }

        public IRestRequestContext RequestContext { get; }

        public IRestResponseContext ResponseContext { get; }

        public IRuntimeContext RuntimeContext { get; }

        public IServiceProvider RequestProvider { get; }

        public IDictionary<string, object> Properties => _propertiesBag;

        #region IDisposable Impl

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // The flag is set before the loop, so a second Dispose call, including one made by
                // a stored item, returns at once instead of disposing items twice.
                _disposed = true;

                // dispose of enlisted items
                foreach (var disposable in Properties.Values.Where(x => x != null).OfType<IDisposable>())
                {
                    disposable.Dispose();
                }
            }
        }
        #endregion
    }
}
