/*
 * Creates FluentRestClient instances from services captured once at construction. Each Create call
 * builds a pipeline from the given builder against the stored service provider. It then wraps that
 * pipeline and the caller's options in a new client. Clients from one factory share the
 * serialization, scope and signer-selection services, but each receives the pipeline built for its
 * own call.
 */
using System;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.Fluent.Implementation
{
    public class FluentRestClientFactory : IFluentRestClientFactory
    {
        private readonly IJsonSerializationSettingsProvider _jsonSerializationSettingsProvider;
        private readonly IRestRequestSignerSelector _restRequestSignerFactory;
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceScopeFactory _serviceScopeFactory;

        public FluentRestClientFactory(
            IServiceProvider serviceProvider,
            IJsonSerializationSettingsProvider jsonSerializationSettingsProvider,
            IServiceScopeFactory serviceScopeFactory,
            IRestRequestSignerSelector restRequestSignerFactory)
        {
            _serviceProvider = serviceProvider;
            _jsonSerializationSettingsProvider = jsonSerializationSettingsProvider;
            _serviceScopeFactory = serviceScopeFactory;
            _restRequestSignerFactory = restRequestSignerFactory;
        }

        public IFluentRestClient Create(IRestClientPipelineBuilder builder, RestClientOptions options)
        {
            // Build is invoked once per Create call, so reusing one builder for several clients
            // builds it again each time.
            return new FluentRestClient(
                _jsonSerializationSettingsProvider,
                _restRequestSignerFactory,
                _serviceScopeFactory,
                builder.Build(_serviceProvider),
                options);
        }
    }
}
