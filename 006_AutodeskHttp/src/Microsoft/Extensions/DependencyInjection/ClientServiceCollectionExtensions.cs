/*
 * Registers typed REST clients in a service collection with DevPortal defaults. Each Add method
 * registers TClient as a singleton whose delegate reads ClientDefaultsOptions on first resolution,
 * checks it, and asks TFactory to create the client with additions from
 * GetPrimaryBuilderExtensions. The OAuth2 path also fills in token host defaults and adds the
 * DevPortal OAuth2 handlers to the token pipeline, while the OAuth1 path rejects OAuth2 options.
 * Because TryAddSingleton is used, the first registration for a TClient wins.
 */
using System;
using System.Linq;
using Autodesk.Extensions;
using Autodesk.Http;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.DevPortal;
using Autodesk.Http.Fluent;
using Autodesk.Http.OAuth;
using Autodesk.Http.Pipeline;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

// ReSharper disable once CheckNamespace
namespace Microsoft.Extensions.DependencyInjection
    {
    public static class ClientServiceCollectionExtensions
        {

        [PublicAPI]
        public static IServiceCollection AddOAuth2ClientWithDefaults<TClient, TFactory> ([NotNull] this IServiceCollection services, [NotNull] ClientDefaultsOptions config)
            where TFactory : IOAuth2ClientFactoryPattern<TClient>
            {
            // The fixed config is wrapped as a getter, so the same instance is used each time, and
            // the fragment defaults below write into its OAuth2Options host.
            return AddOAuth2ClientWithDefaults<TClient, TFactory>(services, provider => config);
            }

        [PublicAPI]
        public static IServiceCollection AddOAuth2ClientWithDefaults<TClient, TFactory> ([NotNull] this IServiceCollection services, [NotNull] Func<IServiceProvider, ClientDefaultsOptions> configGettor)
            where TFactory : IOAuth2ClientFactoryPattern<TClient>
            {
            services.IsNotNull(nameof(services));
            configGettor.IsNotNull(nameof(configGettor));

            services.AddRestClient();
            // TryAddSingleton does nothing if TClient is already registered, so a second call for
            // the same client is ignored; the delegate runs on first resolution.
            services.TryAddSingleton(typeof(TClient), sp =>
                {
                // Config is read here, at resolution time, so configGettor can use other services,
                // and every check below fails at resolution, not at registration.
                var config = configGettor(sp);
                config.IsNotNull(nameof(config));
                config.RestClientOptions.IsNotNull(nameof(config.RestClientOptions));
                config.RestClientOptions.Host.IsNotNull(nameof(config.RestClientOptions.Host));
                
                var whichOAuthVersion = sp.GetRequiredService<IOptions<DependencyOptions>>();

                // V1 sets the path authentication/v1/authenticate, any other version
                // authentication/v2/token; both set the scheme to https when missing and leave
                // values already set alone.
                if (whichOAuthVersion.Value.OAuth2Version == OAuth2Version.V1)
                    {
                    config.OAuth2Options?.AddStandardApigeeFragments();
                    }
                else
                    {
                    config.OAuth2Options?.AddStandardV2ApigeeFragments();
                    }

                // With OAuth2Options the client is built two-legged, with the OAuth builder
                // extensions on the token pipeline; without them it is built with Create and has
                // no token pipeline.
                return config.OAuth2Options != null
                    ? sp.GetRequiredService<TFactory>().CreateTwoLegged(config.RestClientOptions, config.OAuth2Options, GetPrimaryBuilderExtensions(config), GetOAuthBuilderExtensions())
                    : sp.GetRequiredService<TFactory>().Create(config.RestClientOptions, GetPrimaryBuilderExtensions(config));

                });

            return services;
            }

        [PublicAPI]
        public static IServiceCollection AddOAuth1ClientWithDefaults<TClient, TFactory> ([NotNull] this IServiceCollection services, [NotNull] ClientDefaultsOptions config)
            where TFactory : IClientFactoryPattern<TClient>
            {
            return AddOAuth1ClientWithDefaults<TClient, TFactory>(services, provider => config);
            }

        [PublicAPI]
        public static IServiceCollection AddOAuth1ClientWithDefaults<TClient, TFactory> ([NotNull] this IServiceCollection services, [NotNull] Func<IServiceProvider, ClientDefaultsOptions> configGettor)
            where TFactory : IClientFactoryPattern<TClient>
            {
            services.IsNotNull(nameof(services));
            configGettor.IsNotNull(nameof(configGettor));

            services.AddRestClient();
            services.TryAddSingleton(typeof(TClient), sp =>
                {
                var config = configGettor(sp);
                config.IsNotNull(nameof(config));
                config.RestClientOptions.IsNotNull(nameof(config.RestClientOptions));
                config.RestClientOptions.Host.IsNotNull(nameof(config.RestClientOptions.Host));
                // OAuth1 clients have no token pipeline, so supplying OAuth2Options throws when
                // the client is resolved.
                if (config.OAuth2Options != null)
                    {
                    throw new ArgumentException("Specifying OAuth2Options is not correct for an OAuth 1 host - no token pipeline is configurable", nameof(config.OAuth2Options));
                    }
                return sp.GetRequiredService<TFactory>().Create(config.RestClientOptions, GetPrimaryBuilderExtensions(config));
                });

            return services;
            }

        static Action<IRestClientPipelineBuilder, IServiceProvider> GetOAuthBuilderExtensions()
            {
            void OAuthBuilderAdditions(IRestClientPipelineBuilder builder, IServiceProvider provider)
                {
                builder.WithDevPortalOAuth2Handlers();
                }

            return OAuthBuilderAdditions;
            }

        /// <summary>
        /// Returns a closure over config that adds, in order, retry-after breakers, retry handlers,
        /// the circuit breaker and the DevPortal handlers.
        /// </summary>
        static Action<IRestClientPipelineBuilder, IServiceProvider> GetPrimaryBuilderExtensions(ClientDefaultsOptions config)
            {
            // ReSharper disable InconsistentNaming
            return (builder, sp) => // ReSharper restore InconsistentNaming
                {
                if (config.RetryAfter != null)
                    {
                    // Two breakers come from one prefix: with BreakerName "Files-RetryAfterCB",
                    // "Files-RetryAfterCB429" is keyed per request name for TooManyRequests and
                    // "Files-RetryAfterCB503" handles ServiceUnavailable.
                    builder.WithRetryAfterCircuitBreakerPerRequestName(config.RetryAfter.BreakerName + "429", config.RetryAfter.Tolerance, HttpStatusCodes.TooManyRequests);
                    builder.WithRetryAfterCircuitBreaker(config.RetryAfter.BreakerName + "503", config.RetryAfter.Tolerance, System.Net.HttpStatusCode.ServiceUnavailable);
                    }

                // A null Retry or Retries of zero or less adds no retry handler, and then no
                // retry-after handler either, even when RetryAfter is set.
                if (config.Retry is { Retries: > 0 })
                    {
                    // GetStrategy is called here with the provider on each pipeline build.
                    builder.WithRetry(
                        config.Retry.HandlerName,
                        new Autodesk.Http.Retry.ExponentialBackoff(config.Retry.Retries, config.Retry.Min, config.Retry.Max, config.Retry.Delta, config.Retry.FirstFastRetry),
                        config.Retry.GetStrategy(sp),
                        config.Retry.LinkName); // required in order to have retry-after link with standard retry handler for metrics gathering purposes

                    if (config.RetryAfter!=null)
                        {
                        // The retry-after handler reuses Retries and the RetryAfter Tolerance, and
                        // detects retries with HttpRetryHeaderDetectionStrategy.
                        builder.WithRetry(
                            config.Retry.RetryAfterHandlerName,
                            new Autodesk.Http.Retry.RetryHeaderControlledBackoff(sp.GetRequiredService<Autodesk.Extensions.Mocking.ITime>(), config.Retry.Retries, config.RetryAfter.Tolerance),
                            new Autodesk.Http.Retry.HttpRetryHeaderDetectionStrategy(),
                            config.Retry.LinkName);
                        }
                    }

                if (config.GetCircuitBreakerPolicy != null)
                    {
                    // GetCircuitBreakerPolicy is called with the provider on each build.
                    builder.WithCircuitBreaker(config.GetCircuitBreakerPolicy(sp));
                    }
                // The flag is true unless the signer type is Custom, and
                // RestClientOptions.Authorization must not be null here.
                // ApigeeTokenExpiryDetectingHandler is added after ResponseMarshallingHandler; on
                // a 401 whose body holds AUTH-006 it invalidates the signer and throws
                // OAuthTokenInvalidException.
                builder.WithDevPortalHandlers(config.RestClientOptions.Authorization.SignerType != RequestSignerType.Custom).ModifyBuild((pipeline, provider) =>
                    {
                    // Adding the Apigee-specific delegating handler 
                    pipeline.AddHandlerAfter<ResponseMarshallingHandler>(new ApigeeTokenExpiryDetectingHandler());
                    });
                };
            }
        }
    }
