using Autodesk.Extensions;
using Autodesk.Http;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.Fluent;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.Http.OAuth;
using Autodesk.Http.OAuth.Implementation;
using Autodesk.Http.Pipeline;
using Autodesk.Http.Reflection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// Convenience methods for setting up the REST client library with a <see cref="IServiceCollection"/>.
    /// </summary>
    public static class RestClientServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the pipeline builder, the client factories and what their handlers need. TryAdd keeps any
        /// registration the caller made first, so calling this more than once adds nothing.
        /// </summary>
        public static IServiceCollection AddRestClient(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));

            services.AddLogging();
            services.AddOptions();
            services.AddMockTypes();
            services.AddJsonExtensions();
            services.AddOpenTracingExtensions();

            services.TryAddTransient<IRestClientPipelineBuilder, RestClientPipelineBuilder>();
            services.TryAddSingleton<IHttpClientManagerFactory, HttpClientManagerFactory>();
            services.TryAddSingleton<ICircuitBreakerPolicyFactory, CircuitBreakerPolicyFactory>();
            services.TryAddSingleton<IRestRequestSignerSelector, RestRequestSignerSelector>();
            services.TryAddSingleton<IFluentRestClientFactory, FluentRestClientFactory>();
            services.TryAddSingleton<IReflectedRestClientFactory, ReflectedRestClientFactory>();
            services.TryAddTransient<IOAuth2RequestSignerFactory, OAuth2RequestSignerFactory>();
            services.TryAddTransient<IOAuth2ManagerFactory, OAuth2V2ManagerFactory>();

            // one set of context parts per request scope
            services.TryAddScoped<IRuntimeContext, RuntimeContext>();
            services.TryAddScoped<IRestRequestContext, RestRequestContext>();
            services.TryAddScoped<IRestResponseContext, RestResponseContext>();

            return services;
        }
    }
}
