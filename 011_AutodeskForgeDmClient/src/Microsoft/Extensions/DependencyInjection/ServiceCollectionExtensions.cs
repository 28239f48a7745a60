using Autodesk.Extensions;
using Autodesk.Forge.Dm.Client;
using Autodesk.Http;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.DevPortal;
using Autodesk.Http.OAuth.Implementation;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using System;

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// Extension methods to register DM client with <see cref="IServiceCollection"/>.
    /// </summary>
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers ForgeDmClient dependencies to the <c>IServiceCollection</c>.
        /// </summary>
        /// <param name="services">A list of service descriptors.</param>
        /// <returns></returns>
        public static IServiceCollection AddForgeDm(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));
            services.AddRestClient();
            services.TryAddSingleton<IForgeDmClientFactory, ForgeDmClientFactory>();
            return services;
        }

        /// <summary>
        /// Registers a custom setup <c>IForgeDmClient</c> instance.
        /// <para>
        /// You will need to register before this extension, and fill, the following settings:
        /// </para>
        /// <p><b>RestClientOptions</b></p>
        /// <p><b>Builder</b></p>
        /// </summary>
        /// <param name="services">A list of service descriptors.</param>
        /// <returns></returns>
        public static IServiceCollection AddForgeDmClientCustomBuilt(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));
            // registered here so the client can get the required registered clientFactory instance
            services.TryAddSingleton<IForgeDmClient>(sp =>
            {
                var options = sp.GetRequiredService<IOptions<ForgeDmBareOptions>>().Value;
                Check.IsNotNull(options.RestClientOptions, nameof(options.RestClientOptions));
                Check.IsNotNull(options.Builder, nameof(options.Builder));
                return sp.GetRequiredService<IForgeDmClientFactory>().CreateBare(options.RestClientOptions, options.Builder);
            });
            return AddForgeDm(services);
        }

        /// <summary>
        /// Registers <c>IForgeDmClient</c> client instance configured to manage two-legged OAuth tokens.
        /// </summary>
        /// <param name="services">A list of service descriptors.</param>
        /// <returns></returns>
        public static IServiceCollection AddForgeDmClientTwoLegged(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));
            // registered here so the client can get the required registered clientFactory instance
            return services.AddForgeDmClientDefault((sp) =>
            {
                var options = sp.GetRequiredService<IOptions<ForgeDmTwoLeggedOptions>>().Value;
                Check.IsNotNull(options.RestClientOptions, nameof(options.RestClientOptions));
                Check.IsNotNull(options.OAuth2Options, nameof(options.OAuth2Options));
                return GetDefaultOptions
                    (options.RestClientOptions, options.OAuth2Options, options.Retries,
                    options.CircuitBreaker, options.RetryAfter);
            });
        }

        /// <summary>
        /// Registers <b>IForgeDmClient</b> client instance configured to manage three-legged authenticated requests.
        /// <para>
        /// For desktop see also extension <c>BuildDesktopRequestSigner</c>
        /// </para>
        /// </summary>
        /// <param name="services">A list of service descriptors.</param>
        /// <returns></returns>
        public static IServiceCollection AddForgeDmClientThreeLegged(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));
            // registered here so the client can get the required registered clientFactory instance
            return services.AddForgeDmClientDefault((sp) =>
            {
                var options = sp.GetRequiredService<IOptions<ForgeDmThreeLeggedOptions>>().Value;
                Check.IsNotNull(options.RestClientOptions, nameof(options.RestClientOptions));
                Check.IsNotNull(options.DesktopTokenProvider, nameof(options.DesktopTokenProvider));
                Check.IsNotNull(options.DesktopTokenInvalidate, nameof(options.DesktopTokenInvalidate));
                options.RestClientOptions.Authorization.CustomSigner = new DesktopRequestSigner
                    (options.DesktopTokenProvider, options.DesktopTokenInvalidate);
                return GetDefaultOptions
                    (options.RestClientOptions, null, options.Retries, options.CircuitBreaker, options.RetryAfter);
            });
        }

        /// <summary>
        /// Common setup for OAuth2-scoped versions of the DM client.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="gettor"></param>
        /// <returns></returns>
        private static IServiceCollection AddForgeDmClientDefault(
            this IServiceCollection services, Func<IServiceProvider, ClientDefaultsOptions> gettor)
        {
            Check.IsNotNull(services, nameof(services));
            return AddForgeDm(services)
                .AddOAuth2ClientWithDefaults<IForgeDmClient, IForgeDmClientFactory>(gettor);
        }

        /// <summary>
        /// Basic default rest client options.
        /// </summary>
        /// <param name="restClientOptions"></param>
        /// <param name="oauthOptions"></param>
        /// <param name="retries"></param>
        /// <param name="breakerConfig"></param>
        /// <param name="addRetryAfterSupport"></param>
        /// <returns></returns>
        private static ClientDefaultsOptions GetDefaultOptions(
            RestClientOptions restClientOptions,
            PipelineOptions oauthOptions,
            int retries,
            CircuitBreakerConfig breakerConfig,
            bool addRetryAfterSupport)
        {
            var defaults = ClientDefaultsOptions.GetDefaultOptions
                ("IForgeDmClient", breakerConfig, retries > 0, addRetryAfterSupport);
            if (retries > 0)
            {
                defaults.Retry.Retries = retries;
            }
            defaults.RestClientOptions = restClientOptions;
            defaults.OAuth2Options = oauthOptions;
            return defaults;
        }
    }
}
