/*
 * Concrete fluent client that adds signer selection to ExtendableFluentRestClient and keeps the
 * pipeline and options it was constructed with. The pipeline goes both to the base class and to a
 * field. GetSigner can then pass that same pipeline to the selector, together with
 * Options.Authorization.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.Fluent.Implementation
{
    public sealed class FluentRestClient : ExtendableFluentRestClient, IFluentRestClient
    {
        private readonly IRestRequestSignerSelector restRequestSignerFactory;
        private readonly IRestClientPipeline pipeline;

        public FluentRestClient(
            IJsonSerializationSettingsProvider jsonSerializationSettingsProvider,
            IRestRequestSignerSelector restRequestSignerFactory,
            IServiceScopeFactory serviceScopeFactory,
            IRestClientPipeline pipeline,
            RestClientOptions options)
            : base(jsonSerializationSettingsProvider, serviceScopeFactory, pipeline)
        {
            Check.IsNotNull(restRequestSignerFactory, nameof(restRequestSignerFactory));
            this.restRequestSignerFactory = restRequestSignerFactory;
            this.pipeline = pipeline;
            this.Options = options;
        }

        public override IRestRequestSigner GetSigner()
        {
            // A new selection is made on every call; nothing is cached here.
            return restRequestSignerFactory.SelectSigner(pipeline, Options.Authorization);
        }

        public RestClientOptions Options { get; }
    }
}
