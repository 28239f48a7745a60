/*
 * Registers the core REST client services using TryAdd, so any registration made earlier for the
 * same service type is kept. The pipeline provider and the HTTP client manager factory are
 * singletons. The four context types are scoped, and everything else is transient.
 */
using Autodesk.Http.OAuth.Implementation;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Autodesk.Http
{
    /// <summary>
    /// Convenience methods for setting up the REST client library with a <see cref="IServiceCollection"/>.
    /// </summary>
    public static class ServiceCollectionExtensions
    {
        public static void AddRestClientCore(this IServiceCollection services)
        {
            services.AddLogging();
            // As a singleton, the pipeline provider holds one IHttpClientManagerFactory, which is
            // also a singleton, for the whole container.
            services.TryAddSingleton<IRestClientPipelineProvider, RestClientPipelineProvider>();
            services.TryAddTransient<IRestClientPipeline, RestClientPipeline>();
            services.TryAddTransient<ISerializationSettingsProvider, SerializationSettingsProvider>();
            services.TryAddTransient<OAuth.IOAuth2RequestSignerFactory, OAuth2RequestSignerFactory>();
            services.TryAddTransient<OAuth.IOAuth2ManagerFactory, OAuth2ManagerFactory>();
            // Because these contexts are scoped, each per-call scope opened by
            // FluentRestServiceClient gets its own set. Services resolved inside that same scope
            // share them.
            services.TryAddScoped<IRestClientContext, RestClientContext>();
            services.TryAddScoped<IRuntimeContext, RuntimeContext>();
            services.TryAddScoped<IRestRequestContext, RestRequestContext>();
            services.TryAddScoped<IRestResponseContext, RestResponseContext>();
            services.TryAddSingleton<IHttpClientManagerFactory, HttpClientManagerFactory>();
            services.TryAddTransient<IRestRequestSignerFactory, RestRequestSignerFactory>();
        }
    }
}
