/*
 * Creates Forge DM clients. The constructor checks and keeps a fluent REST client factory, a JSON
 * serialization settings provider and a logger factory. CreateBare combines them with the pipeline
 * builder and options passed in to build each new client. The base class receives the service
 * provider.
 */
namespace Autodesk.Forge.Dm.Client
{
    using Autodesk.Extensions;
    using Autodesk.Extensions.Json.Serialization;
    using Autodesk.Forge.Dm.Client.Internal;
    using Autodesk.Http;
    using Autodesk.Http.DevPortal;
    using Autodesk.Http.Fluent;
    using Autodesk.Http.Pipeline;
    using Microsoft.Extensions.Logging;

    using System;

    /// <summary>
    /// Factory to create instances of the Forge Dm client.
    /// </summary>
    public class ForgeDmClientFactory : OAuth2ClientFactoryBase<IForgeDmClient>, IForgeDmClientFactory
    {
        private readonly IFluentRestClientFactory _fluentRestClientFactory;
        private readonly IJsonSerializationSettingsProvider _serializationSettingsProvider;
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// All three dependencies are checked for null here, so a misconfigured container fails
        /// when this factory is built rather than on the first CreateBare call.
        /// </summary>
        public ForgeDmClientFactory(IServiceProvider services, IFluentRestClientFactory fluentRestClientFactory, IJsonSerializationSettingsProvider serializationSettingsProvider, ILoggerFactory loggerFactory)
            : base(services, false)
        {
            Check.IsNotNull(fluentRestClientFactory, nameof(fluentRestClientFactory));
            Check.IsNotNull(serializationSettingsProvider, nameof(serializationSettingsProvider));
            Check.IsNotNull(loggerFactory, nameof(loggerFactory));

            _serializationSettingsProvider = serializationSettingsProvider;
            _fluentRestClientFactory = fluentRestClientFactory;
            _loggerFactory = loggerFactory;
        }

        public override IForgeDmClient CreateBare(RestClientOptions options, IRestClientPipelineBuilder builder)
        {
            // Each call builds a new REST client from the given builder and options and a new
            // typed logger, while the same serialization settings provider instance is handed to
            // every client.
            return new ForgeDmClient(_fluentRestClientFactory.Create(builder, options), _loggerFactory.CreateLogger<ForgeDmClient>(), _serializationSettingsProvider);
        }
    }
}
