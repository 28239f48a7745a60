/*
 * Creates fluent REST clients, each with a pipeline of its own. The factory keeps the providers,
 * scope factory and signer factory injected by DI and shares them with every client it creates. On
 * each Create call it asks the pipeline provider for a fluent pipeline configured from the given
 * options. It then passes that pipeline, the options and the shared services to a new
 * FluentRestServiceClient.
 */
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// Default implementation of the <see cref="IFluentRestServiceClientFactory"/>.
    /// </summary>
    public class FluentRestServiceClientFactory : IFluentRestServiceClientFactory
    {
        private readonly IRestClientPipelineProvider restClientPipelineProvider;
        private readonly ISerializationSettingsProvider serializationSettingsProvider;
        private readonly IServiceScopeFactory serviceScopeFactory;
        private readonly IRestRequestSignerFactory restRequestSignerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="FluentRestServiceClientFactory"/> class.
        /// </summary>
        /// <param name="restClientPipelineProvider">The rest client pipeline provider.</param>
        /// <param name="serializationSettingsProvider">The serialization settings provider.</param>
        public FluentRestServiceClientFactory(IRestClientPipelineProvider restClientPipelineProvider, ISerializationSettingsProvider serializationSettingsProvider, IServiceScopeFactory serviceScopeFactory, IRestRequestSignerFactory restRequestSignerFactory)
        {
            this.restClientPipelineProvider = restClientPipelineProvider;
            this.serializationSettingsProvider = serializationSettingsProvider;
            this.serviceScopeFactory = serviceScopeFactory;
            this.restRequestSignerFactory = restRequestSignerFactory;
        }

        /// <inheritdoc/>
        public IFluentRestServiceClient Create(RestClientOptions options)
        {
            // A fresh pipeline is made per client. A client disposes its pipeline on Dispose, so a
            // shared pipeline would be disposed under the other clients still using it.
            var pipeline = restClientPipelineProvider.CreateFluent(options);
            return new FluentRestServiceClient(serializationSettingsProvider, restRequestSignerFactory, serviceScopeFactory, options, pipeline);
        }
    }
}
