/*
 * Assembles handler pipelines for the two client styles. Each method builds an ordered handler
 * array and adds it to a new RestClientPipeline. It then lets options.PipelineConfigurator adjust
 * the pipeline before returning it. Every call creates new handler instances, so separate
 * pipelines share only the injected HTTP client manager factory.
 */
using System.Net.Http;
using Autodesk.Http.Reflection;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// A default implementation of the <see cref="IRestClientPipelineProvider"/> interface.
    /// </summary>
    public class RestClientPipelineProvider : IRestClientPipelineProvider
    {
        private readonly IHttpClientManagerFactory httpClientManagerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="RestClientPipelineProvider"/> class.
        /// </summary>
        /// <param name="httpClientManagerFactory">The HTTP client manager factory.</param>
        public RestClientPipelineProvider(IHttpClientManagerFactory httpClientManagerFactory)
        {
            this.httpClientManagerFactory = httpClientManagerFactory;
        }

        /// <inheritdoc/>
        public IRestClientPipeline CreateReflected<T>(RestClientOptions options) where T : class
        {
            // Handlers are added in this array order, ending with the HTTP handler.
            // ReflectedInfoHandler reads operation info from the interface type T.
            IRestClientPipelineHandler[] pipelineHandlers = new IRestClientPipelineHandler[]
            {
                new ReflectedInfoHandler(typeof(T)),
                new RequestMarshallingHandler(new ExpiringTokenRetryHandler()),
                new ReflectedUriHandler(options),
                new CredentialRetrievalHandler(options),
                new RequestSigningHandler(),
                new ResponseMarshallingHandler(),
                new HttpHandler(options, httpClientManagerFactory)
            };

            var pipeline = new RestClientPipeline();
            pipeline.AddHandlers(pipelineHandlers);
            // The configurator runs after all default handlers are in place, so it sees the full
            // list. If either options or the configurator is null, this step is skipped.
            options?.PipelineConfigurator?.Invoke(pipeline);
            return pipeline;
        }

        /// <inheritdoc/>
        public IRestClientPipeline CreateFluent(RestClientOptions options)
        {
            // Same as the reflected list without ReflectedInfoHandler and ReflectedUriHandler,
            // keeping the other handlers in the same relative order.
            IRestClientPipelineHandler[] pipelineHandlers = new IRestClientPipelineHandler[]
            {
                new RequestMarshallingHandler(new ExpiringTokenRetryHandler()),
                new CredentialRetrievalHandler(options),
                new RequestSigningHandler(),
                new ResponseMarshallingHandler(),
                new HttpHandler(options, httpClientManagerFactory)
            };

            var pipeline = new RestClientPipeline();
            pipeline.AddHandlers(pipelineHandlers);
            options?.PipelineConfigurator?.Invoke(pipeline);
            return pipeline;
        }
    }
}
