/*
 * Records handler descriptors on an IRestClientPipelineBuilder and assembles ready-made pipelines
 * from them. The low-level With overloads turn one of three inputs into a
 * RestClientPipelineHandlerDescriptor: a handler type with constructor arguments, a factory, or a
 * fixed instance. Every higher-level helper ends in one of them. WithFluent and WithReflected
 * register handlers in a fixed sequence. Work that needs an IServiceProvider is deferred to
 * ModifyBuild and ConfigurePostBuild callbacks. One such callback builds a second, separate
 * pipeline for OAuth 2.0 token exchange and stores its signer in the main pipeline's Properties.
 * Both entry points also rewrite the caller's RestClientOptions whenever OAuth options are
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Extensions;
using Autodesk.Extensions.Json;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.OAuth;
using Autodesk.Http.Reflection;
using Autodesk.Http.Retry;
using Autodesk.Http.Tracing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Polly;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Provides extension methods to make constructing common pipelines easier.
    /// </summary>
    public static partial class RestClientPipelineBuilderExtensions
    {
        /// <summary>
        /// Adds a pipeline handler of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the pipeline handler.</typeparam>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="args">The constructor arguments for the handler.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With<T>(this IRestClientPipelineBuilder builder, params object[] args)
            where T : IRestClientPipelineHandler
        {
            // Both checks run before anything is recorded, so a null builder throws without
            // touching the builder. An explicit null array also throws. Calling with no extra
            // arguments gives an empty array, not null, and passes.
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(args, nameof(args));

            // The descriptor holds only the type and the raw arguments, and no handler instance is
            // created here. ControllerDescriptor is left null in this overload.
            return builder.With(new RestClientPipelineHandlerDescriptor
            {
                HandlerType = typeof(T),
                ConstructorArguments = args
            });
        }

        /// <summary>
        /// Adds a pipeline handler of the specified type with the provided controller.
        /// </summary>
        /// <typeparam name="T">The type of the pipeline handler.</typeparam>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="controller">The implementation-specific control for enabling or disabling the pipeline handler.</param>
        /// <param name="args">The constructor arguments for the handler.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With<T>(this IRestClientPipelineBuilder builder,
            IRestClientPipelineHandlerController controller, params object[] args)
            where T : IRestClientPipelineHandler
        {
            // The instance is wrapped in a factory that ignores the service provider and returns
            // the same controller object on every call. Every pipeline built from this builder
            // therefore shares that one controller and whatever state it keeps.
            return builder.With<T>(sp => controller, args);
        }

        /// <summary>
        /// Adds a pipeline handler of the specified type with the provided controller.
        /// </summary>
        /// <typeparam name="T">The type of the pipeline handler.</typeparam>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="controllerFactory">A factory that will create the controller along with optional constructor arguments.</param>
        /// <param name="args">The constructor arguments for the handler.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With<T>(this IRestClientPipelineBuilder builder,
            Func<IServiceProvider, IRestClientPipelineHandlerController> controllerFactory, params object[] args)
            where T : IRestClientPipelineHandler
        {
            // All three inputs are checked before the descriptor is recorded. An empty args array
            // is allowed and means no handler constructor arguments.
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(controllerFactory, nameof(controllerFactory));
            Check.IsNotNull(args, nameof(args));

            // The controller is described only by its factory. The controller descriptor's
            // ControllerType and ConstructorArguments stay unset, while the handler itself is
            // still described by type plus arguments.
            return builder.With(new RestClientPipelineHandlerDescriptor
            {
                HandlerType = typeof(T),
                ConstructorArguments = args,
                ControllerDescriptor = new RestClientPipelineHandlerControllerDescriptor
                {
                    ControllerFactory = controllerFactory
                }
            });
        }

        /// <summary>
        /// Adds a pipeline handler of the specified type with the provided controller.
        /// </summary>
        /// <typeparam name="THandler">The type of the pipeline handler.</typeparam>
        /// <typeparam name="TController">The type of the pipeline handler controller.</typeparam>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="handlerArgs">The constructor arguments for the handler.</param>
        /// <param name="controllerArgs">The constructor arguments for the handler controller.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With<THandler, TController>(this IRestClientPipelineBuilder builder,
            object[] handlerArgs = null, object[] controllerArgs = null)
            where THandler : IRestClientPipelineHandler
            where TController : IRestClientPipelineHandlerController
        {
            // Only the builder is checked. Either argument array may be null and is replaced with
            // an empty array below, so descriptors from this overload never carry null argument
            // arrays.
            Check.IsNotNull(builder, nameof(builder));

            // Handler and controller are both described by type, each with its own argument list.
            // For example, handlerArgs { 3 } with controllerArgs omitted yields handler arguments
            // [3] and an empty controller argument array.
            return builder.With(new RestClientPipelineHandlerDescriptor
            {
                HandlerType = typeof(THandler),
                ConstructorArguments = handlerArgs ?? Array.Empty<object>(),
                ControllerDescriptor = new RestClientPipelineHandlerControllerDescriptor
                {
                    ControllerType = typeof(TController),
                    ConstructorArguments = controllerArgs ?? Array.Empty<object>()
                }
            });
        }

        /// <summary>
        /// Adds a pipeline handler via the factory method specified.
        /// </summary>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="handlerFactory">A factory that will create the handler instance.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With(this IRestClientPipelineBuilder builder,
            Func<IServiceProvider, IRestClientPipelineHandler> handlerFactory)
        {
            // The factory must be non-null. What it returns is not checked at this point because
            // it has not been called yet.
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(handlerFactory, nameof(handlerFactory));

            // Only HandlerFactory is set; HandlerType and ConstructorArguments stay null, so this
            // descriptor identifies the handler purely through the factory.
            return builder.With(new RestClientPipelineHandlerDescriptor
            {
                HandlerFactory = handlerFactory
            });
        }

        /// <summary>
        /// Adds a pipeline handler via the factory with an accompanying controller.
        /// </summary>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="handlerFactory">A factory that will create the handler instance.</param>
        /// <param name="controllerFactory">A factory that will create the controller along with optional constructor arguments.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With(this IRestClientPipelineBuilder builder,
            Func<IServiceProvider, IRestClientPipelineHandler> handlerFactory,
            Func<IServiceProvider, IRestClientPipelineHandlerController> controllerFactory)
        {
            // Both factories are required here. The single-factory overload is the way to add a
            // handler without a controller.
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(handlerFactory, nameof(handlerFactory));
            Check.IsNotNull(controllerFactory, nameof(controllerFactory));

            // Handler and controller are both obtained from factories given the service provider,
            // so neither needs a type or constructor arguments on its descriptor.
            return builder.With(new RestClientPipelineHandlerDescriptor
            {
                HandlerFactory = handlerFactory,
                ControllerDescriptor = new RestClientPipelineHandlerControllerDescriptor
                {
                    ControllerFactory = controllerFactory
                }
            });
        }

        /// <summary>
        /// Adds a pipeline handler.
        /// </summary>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="handler">The handler to add.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With(this IRestClientPipelineBuilder builder,
            IRestClientPipelineHandler handler)
        {
            // The factory ignores the provider and returns this same object each time, so every
            // pipeline built from the builder shares the one handler instance.
            return builder.With(sp => handler);
        }

        /// <summary>
        /// Adds a pipeline handler with an associated controller.
        /// </summary>
        /// <param name="builder">The builder that is to have its state added to.</param>
        /// <param name="handler">The handler to add.</param>
        /// <param name="controller">The controller for the handler.</param>
        /// <returns>The RestClientPipelineBuilder instance with the added context.</returns>
        public static IRestClientPipelineBuilder With(this IRestClientPipelineBuilder builder,
            IRestClientPipelineHandler handler, IRestClientPipelineHandlerController controller)
        {
            // Both the handler and the controller are fixed instances shared by every pipeline
            // built from this builder.
            return builder.With(sp => handler, sp => controller);
        }

        /// <summary>
        /// Simplified wrapper for registering pipeline post-build configuration.
        /// </summary>
        /// <param name="builder">The builder instance.</param>
        /// <param name="configureActions">The configuration functions to execute.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder ConfigurePostBuild(this IRestClientPipelineBuilder builder,
            IEnumerable<Action<IRestRequestClientPipeline, IServiceProvider>> configureActions)
        {
            // A null action list is accepted and treated as empty, returning the builder
            // unchanged.
            Check.IsNotNull(builder, nameof(builder));

            // The loop carries forward whatever builder each registration returns instead of
            // assuming the original instance. The actions are therefore registered in enumeration
            // order, each on the latest builder.
            IRestClientPipelineBuilder b = builder;

            if (configureActions != null)
            {
                foreach (Action<IRestRequestClientPipeline, IServiceProvider> configureAction in configureActions)
                {
                    b = b.ConfigurePostBuild(configureAction);
                }
            }

            // With no actions this is exactly the builder that was passed in.
            return b;
        }

        /// <summary>
        /// Simplified wrapper for registering pipeline build modifications.
        /// </summary>
        /// <param name="builder">The builder instance.</param>
        /// <param name="modifyActions">The modification functions to execute.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder ModifyBuild(this IRestClientPipelineBuilder builder,
            IEnumerable<Action<IRestClientPipeline, IServiceProvider>> modifyActions)
        {
            // Like ConfigurePostBuild above, a null list is allowed and registers nothing.
            Check.IsNotNull(builder, nameof(builder));

            IRestClientPipelineBuilder b = builder;

            if (modifyActions != null)
            {
                // Each modification is registered in enumeration order on the builder returned by
                // the previous registration.
                foreach (Action<IRestClientPipeline, IServiceProvider> modifyAction in modifyActions)
                {
                    b = b.ModifyBuild(modifyAction);
                }
            }

            // With a null or empty list this is the original builder.
            return b;
        }

        /// <summary>
        /// Simplified wrapper for adding a callback handler.
        /// </summary>
        /// <param name="builder">The builder to alter.</param>
        /// <param name="beforeInvoke">The action to take before inner request/response invocation.</param>
        /// <param name="afterInvoke">The action to take after inner request/response invocation.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithCallback(this IRestClientPipelineBuilder builder,
            Action<IRestClientContext> beforeInvoke,
            Action<IRestClientContext> afterInvoke)
        {
            Check.IsNotNull(builder, nameof(builder));

            // A new CallbackHandler is created on each factory call, unlike the instance
            // overloads, so built pipelines do not share it. Neither callback is checked, so
            // either may be null.
            return builder.With(_ => new CallbackHandler
            {
                BeforeInvoke = beforeInvoke,
                AfterInvoke = afterInvoke
            });
        }

        /// <summary>
        /// Adds a circuit breaker with the passed in configuration.
        /// </summary>
        /// <param name="builder">The builder to alter.</param>
        /// <param name="config">The circuit breaker configuration.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithCircuitBreaker(this IRestClientPipelineBuilder builder,
            CircuitBreakerConfig config)
        {
            // Only the builder is checked here; config is checked by the overload called at the
            // end.
            Check.IsNotNull(builder, nameof(builder));

            // The default policy counts a result as a failure when its response status code is in
            // CircuitBreakerPolicyFactory.DefaultBreakCodes. It widens the handled cases through
            // OrStandardHttpExceptions. The lambda reads ctx.ResponseContext.HttpResponse, so it
            // relies on a response being present on the context.
            PolicyBuilder<IRestClientContext> policyBuilder = Policy<IRestClientContext>.HandleResult(
                    ctx => CircuitBreakerPolicyFactory.DefaultBreakCodes.Contains(ctx.ResponseContext.HttpResponse.StatusCode))
                .OrStandardHttpExceptions();

            // Hands the built policy builder and the config to the overload that validates both
            // and registers the handler.
            return builder.WithCircuitBreaker(policyBuilder, config);
        }

        /// <summary>
        /// Adds a circuit breaker with the specified policy.
        /// </summary>
        /// <param name="builder">The builder to alter.</param>
        /// <param name="policy">The policy for circuit break/open behavior.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithCircuitBreaker(this IRestClientPipelineBuilder builder, ICircuitBreakerPolicy policy)
        {
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(policy, nameof(policy));

            // The policy object becomes the only constructor argument recorded for
            // CircuitBreakerHandler.
            return builder.With<CircuitBreakerHandler>(policy);
        }

        /// <summary>
        /// Adds a circuit breaker with the specified policy.
        /// </summary>
        /// <param name="builder">The builder to alter.</param>
        /// <param name="policyBuilder">The policy builder for circuit break/open behavior.</param>
        /// <param name="config">The circuit breaker configuration.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithCircuitBreaker(this IRestClientPipelineBuilder builder,
            PolicyBuilder<IRestClientContext> policyBuilder, CircuitBreakerConfig config)
        {
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(policyBuilder, nameof(policyBuilder));
            Check.IsNotNull(config, nameof(config));

            // Arguments are recorded in the order policy builder, then config, which is the order
            // the handler's constructor arguments will carry.
            return builder.With<CircuitBreakerHandler>(policyBuilder, config);
        }

        /// <summary>
        /// Limits how many in-flight requests we allow concurrently.
        /// </summary>
        /// <param name="builder">The pipeline builder to alter.</param>
        /// <param name="maximumConcurrency">Maximum number of parallel tasks.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithConcurrencyControl(this IRestClientPipelineBuilder builder, int maximumConcurrency)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The count is boxed into the argument array unchanged. No range check is made here,
            // so zero or negative values reach ConcurrencyControlHandler as given.
            return builder.With<ConcurrencyControlHandler>(maximumConcurrency);
        }

        /// <summary>
        /// Limits how many in-flight requests we allow concurrently and forces a timeout for those blocked
        /// waiting for an available opening.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="maximumConcurrency">Maximum number of parallel tasks.</param>
        /// <param name="timeout">The amount of time to wait until timing out.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithConcurrencyControl(this IRestClientPipelineBuilder builder,
            int maximumConcurrency, TimeSpan timeout)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The timeout is recorded as a second constructor argument after the count, which is
            // what distinguishes this registration from the single-argument overload.
            return builder.With<ConcurrencyControlHandler>(maximumConcurrency, timeout);
        }

        /// <summary>
        /// Adds credentials retrieval from the client into the request context.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="credentials">The credentials to expose to the calling code.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithCredentialRetrieval(this IRestClientPipelineBuilder builder,
            Credentials credentials)
        {
            Check.IsNotNull(builder, nameof(builder));

            // With credentials present, they become the handler's sole constructor argument.
            if (credentials != null)
            {
                builder.With<CredentialRetrievalHandler>(credentials);
            }
            else
            {
                // Without credentials, no argument is recorded at all. Passing a null Credentials
                // through params would instead produce a one-element array holding null.
                builder.With<CredentialRetrievalHandler>();
            }

            // Returns the builder it was given rather than the value returned by either With call.
            return builder;
        }

        /// <summary>
        /// Adds a fluent style [defaultable] pipeline.
        /// </summary>
        /// <param name="builder">Pipeline builder instance to alter.</param>
        /// <param name="options">Client configuration options.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithFluent(this IRestClientPipelineBuilder builder,
            RestClientOptions options)
        {
            Check.IsNotNull(builder, nameof(builder));

            // Delegates with no OAuth options and no OAuth transforms. No secret-swap retry or
            // OAuth signer is added, and signing depends only on options.Authorization.SignerType.
            return builder.WithFluent(options, null, null);
        }

        /// <summary>
        /// Adds a fluent style [defaultable] pipeline.
        /// </summary>
        /// <param name="builder">Pipeline builder instance to alter.</param>
        /// <param name="options">Client configuration options.</param>
        /// <param name="oauthOptions">OAuth2 configuration options.</param>
        /// <param name="oauth2Builds">Additional transforms on the OAuth2 specific builder.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithFluent(this IRestClientPipelineBuilder builder,
            RestClientOptions options, PipelineOptions oauthOptions,
            Action<IRestClientPipelineBuilder, IServiceProvider> oauth2Builds)
        {
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(options, nameof(options));

            // This must run before signing is computed. Any non-null oauthOptions forces
            // SignerType to OAuth2 on the caller's own options object. For example, a caller
            // passing SignerType Null plus oauthOptions still ends up signing with OAuth2.
            CheckOAuth2OptionsConsistency(options, oauthOptions);

            // Any signer type other than Null enables credential retrieval and header signing.
            // OAuth2, including when forced above, makes this true.
            bool signing = options.Authorization.SignerType != RequestSignerType.Null;

            builder.WithOptions(options);

            // The secret-swap retry is added only when signing with OAuth options present. It is
            // the first handler registered here. OAuthTokenUnauthorizedDetectionStrategy decides
            // which results are retried, and RetrySecretSwapLinkName is passed as the linked retry
            // key.
            if (signing && oauthOptions != null)
            {
                builder.WithRetry(RetrySecretSwapName, new RequestSigningSecretSwapRetry(),
                    new OAuthTokenUnauthorizedDetectionStrategy(), RetrySecretSwapLinkName);
            }

            if (signing)
            {
                // Credential retrieval is registered after the retry and before request
                // marshalling. A null Credentials value is handled by WithCredentialRetrieval's
                // no-argument branch.
                builder.WithCredentialRetrieval(options.Authorization.Credentials);
            }

            // The remaining registrations run in this order: request marshalling, then the shared
            // tail from WithCommonFinalHandling, then a modification applied to the built
            // pipeline. The shared tail covers signing, response marshalling, the platform
            // handler, tracing, HTTP and the OAuth callbacks.
            return builder.WithRequestMarshalling()
                .WithCommonFinalHandling(signing, options, oauthOptions, oauth2Builds)
                .ModifyBuild((pipeline, sp) =>
                {
                    // This runs against each built pipeline. A RequestInfoHandler, or any subclass
                    // of it, is put first only when the pipeline holds none, so one registered
                    // explicitly is not duplicated.
                    if (!pipeline.Handlers.Any(handler => handler is RequestInfoHandler))
                    {
                        pipeline.AddHandlerFirst(new RequestInfoHandler());
                    }
                });
        }

        /// <summary>
        /// Adds a standard HTTP handler and optional timeout translation.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="options">The HTTP-specific options.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithHttp(this IRestClientPipelineBuilder builder, HttpClientOptions options)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The options object is recorded as HttpHandler's only constructor argument.
            // WithFluent passes RestClientOptions and WithOAuthFluent passes PipelineOptions here,
            // so both must be convertible to HttpClientOptions.
            return builder.With<HttpHandler>(options);
        }

        /// <summary>
        /// Adds OAuth 2.0 marshalling to an existing fluent pipeline builder.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="options">The configuration options for the pipeline.</param>
        /// <param name="oauth2Builds">A builder function for any additional transforms requested.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithOAuth2RequestSigner(this IRestClientPipelineBuilder builder, PipelineOptions options,
            Action<IRestClientPipelineBuilder, IServiceProvider> oauth2Builds = null)
        {
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(options, nameof(options));
            // Scheme, host and path must all be present. Port is not checked and may be null.
            Check.IsNotNull(options.Host, nameof(options.Host));
            Check.IsNotNull(options.Host.Host, nameof(options.Host.Host));
            Check.IsNotNull(options.Host.Scheme, nameof(options.Host.Scheme));
            Check.IsNotNull(options.Host.Path, nameof(options.Host.Path));

            // The comparison is exact and case-sensitive, so only the lowercase string https
            // passes. For example, http or HTTPS throws ArgumentException naming Scheme before
            // anything is registered.
            if (options.Host.Scheme != "https")
            {
                throw new ArgumentException(
                    $"Connections to {options.Host.Host} for OAuth 2.0 must be specified as HTTPS in order to safely use credentials", nameof(options.Host.Scheme));                
            }

            // Building the OAuth pipeline needs the service provider, so it is deferred to a
            // post-build callback on the main pipeline instead of happening here.
            builder.ConfigurePostBuild((pipeline, sp) =>
            {
                // A separate builder is resolved from the container for the token-exchange
                // pipeline. GetRequiredService throws when none is registered.
                IRestClientPipelineBuilder oauthBuilder = sp.GetRequiredService<IRestClientPipelineBuilder>();

                // Caller transforms run before the defaulted OAuth handlers are added, so anything
                // they register comes earlier in registration order.
                oauth2Builds?.Invoke(oauthBuilder, sp);

                // The OAuth options configure the token pipeline's HTTP handler, tracing and
                // options.
                oauthBuilder.WithOAuthFluent(options);

                // The factory is resolved from the same provider and must be registered, otherwise
                // GetRequiredService throws.
                IOAuth2RequestSignerFactory requestSignerFactory = sp.GetRequiredService<IOAuth2RequestSignerFactory>();

                // The built token pipeline is wrapped by the signer factory. The result is stored
                // under OAuth2SignerPropertyName, overwriting any earlier value for that key.
                pipeline.Properties[RestPipelinePropertyConstants.OAuth2SignerPropertyName] =
                    requestSignerFactory.Create(oauthBuilder.Build(sp));
            });

            // The builder is returned after only a callback has been registered; no handler is
            // added to this builder by this method.
            return builder;
        }

        /// <summary>
        /// Adds a fluent style [defaultable] pipeline where the URI creation is [possibly] reflected as well as the request/response models.
        /// </summary>
        /// <typeparam name="T">The type to reflect that which provides the options for the pipeline.</typeparam>
        /// <param name="builder">Pipeline builder instance to alter.</param>
        /// <param name="options">Client configuration options.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithReflected<T>(this IRestClientPipelineBuilder builder,
            RestClientOptions options) where T : class
        {
            Check.IsNotNull(builder, nameof(builder));

            // Delegates with no OAuth options or transforms; DefaultHostAttribute on T can still
            // supply OAuth options if SignerType is OAuth2.
            return builder.WithReflected<T>(options, null, null);
        }

        /// <summary>
        /// Adds a fluent style [defaultable] pipeline.
        /// </summary>
        /// <typeparam name="T">The type to reflect that which provides the options for the pipeline.</typeparam>
        /// <param name="builder">Pipeline builder instance to alter.</param>
        /// <param name="options">Client configuration options.</param>
        /// <param name="oauthOptions">OAuth2 configuration options.</param>
        /// <param name="oauth2Builds">Additional transforms on the OAuth2 specific builder.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithReflected<T>(this IRestClientPipelineBuilder builder,
            RestClientOptions options, PipelineOptions oauthOptions,
            Action<IRestClientPipelineBuilder, IServiceProvider> oauth2Builds) where T : class
        {
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(options, nameof(options));

            // As in WithFluent, non-null oauthOptions forces SignerType to OAuth2 on the caller's
            // options before anything else reads it.
            CheckOAuth2OptionsConsistency(options, oauthOptions);

            // Options are registered before the OAuth fix-up, which changes only oauthOptions,
            // never options.
            builder.WithOptions(options);

            // Because of the consistency check, this also runs whenever oauthOptions was given.
            // With SignerType OAuth2, null oauthOptions and a DefaultHostAttribute on T,
            // oauthOptions becomes non-null. The retry and the OAuth signer below are then added
            // as if the caller had passed OAuth options.
            if (options.Authorization.SignerType == RequestSignerType.OAuth2)
            {
                oauthOptions = FixUpOAuth2DefaultForReflected<T>(oauthOptions);
            }

            // Computed after the fix-up, but the fix-up never changes SignerType, so the value
            // matches what WithFluent would compute.
            bool signing = options.Authorization.SignerType != RequestSignerType.Null;

            // The same secret-swap retry as WithFluent, now also reachable through options
            // supplied by the attribute.
            if (signing && oauthOptions != null)
            {
                builder.WithRetry(RetrySecretSwapName, new RequestSigningSecretSwapRetry(),
                    new OAuthTokenUnauthorizedDetectionStrategy(), RetrySecretSwapLinkName);
            }

            if (signing)
            {
                // Credential retrieval follows the retry, exactly as in WithFluent.
                builder.WithCredentialRetrieval(options.Authorization.Credentials);
            }

            // The order matches WithFluent, with ReflectedUriHandler registered between request
            // marshalling and the common tail.
            return builder.WithRequestMarshalling()
                .WithReflectedUri(options)
                .WithCommonFinalHandling(signing, options, oauthOptions, oauth2Builds)
                .ModifyBuild((pipeline, sp) =>
                {
                    // ReflectedInfoHandler is created with typeof(T) and put first only when the
                    // built pipeline has none.
                    if (!pipeline.Handlers.Any(handler => handler is ReflectedInfoHandler))
                    {
                        pipeline.AddHandlerFirst(new ReflectedInfoHandler(typeof(T)));
                    }
                });
        }

        /// <summary>
        /// Shared tail of WithFluent and WithReflected, registered in this order: header signing
        /// when signing, response marshalling, FrameworkUriConcurrencyControlHandler on .NET
        /// Framework only, tracing when requested, then HTTP. The OAuth signer and the HTTPS check
        /// attach as post-build callbacks and add no handlers.
        /// </summary>
        private static IRestClientPipelineBuilder WithCommonFinalHandling(this IRestClientPipelineBuilder builder, bool signing,
            RestClientOptions options, PipelineOptions oauthOptions, Action<IRestClientPipelineBuilder, IServiceProvider> oauth2Builds)
        {
            Check.IsNotNull(builder, nameof(builder));

            if (signing)
            {
                builder.WithRequestHeaderSigning();
            }

            builder.WithResponseMarshalling();

            // Decided at registration time, so the extra handler exists only when the builder
            // itself runs on .NET Framework.
            if (PlatformDetection.IsFullFramework)
            {
                builder.With<FrameworkUriConcurrencyControlHandler>();
            }

            if (options.IncludeTracing)
            {
                builder.WithOpenTracing();
            }

            // HTTP is the last handler registered here, after all marshalling, signing and tracing
            // handlers.
            builder.WithHttp(options);

            // The token-exchange pipeline is built only when OAuth options exist. OAuth2 signing
            // without them gets header signing but no signer property from this method.
            if (oauthOptions != null)
            {
                builder.WithOAuth2RequestSigner(oauthOptions, oauth2Builds);
            }

            // The HTTPS check runs for OAuth2 signing whether or not oauthOptions was given.
            if (options.Authorization.SignerType == RequestSignerType.OAuth2)
            {
                // The check is deferred to post-build because its logger is only available from
                // the service provider.
                builder.ConfigurePostBuild((pipeline, sp) =>
                {
                    ILogger<IRestClientPipelineBuilder> log = sp.GetRequiredService<ILogger<IRestClientPipelineBuilder>>();

                    CheckOAuth2OptionsUsingHttps(options, log);
                });
            }

            return builder;
        }

        /// <summary>
        /// Adds a sufficient defaulted pipeline suitable for OAuth 2.0 token exchange and refresh.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="options">The configuration options for the pipeline.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithOAuthFluent(this IRestClientPipelineBuilder builder, PipelineOptions options)
        {
            // Defaults for the token-exchange pipeline. It has no retries, credential retrieval or
            // header signing, only marshalling, the platform handler, optional tracing and HTTP.
            Check.IsNotNull(builder, nameof(builder));
            Check.IsNotNull(options, nameof(options));
            
            // Response marshalling is chained onto the builder returned by request marshalling.
            // Later calls use the original builder variable.
            builder.WithRequestMarshalling()
                .WithResponseMarshalling();

            // The same .NET Framework check as in the shared tail, made at registration time.
            if (PlatformDetection.IsFullFramework)
            {
                builder.With<FrameworkUriConcurrencyControlHandler>();
            }

            if (options.IncludeTracing)
            {                
                builder.WithOpenTracing();
            }

            // Here HTTP is registered before WithOptions, whereas WithFluent and WithReflected
            // register options first.
            builder.WithHttp(options).WithOptions(options);

            // lpipeline and lsp are the built OAuth pipeline and its provider. The same
            // insert-first-if-missing rule for RequestInfoHandler applies.
            builder.ModifyBuild((lpipeline, lsp) =>
            {
                if (!lpipeline.Handlers.Any(handler => handler is RequestInfoHandler))
                {
                    lpipeline.AddHandlerFirst(new RequestInfoHandler());
                }
            });

            return builder;
        }

        /// <summary>
        /// Adds the pipeline handler that takes the target URI and fills in the header values for verbs, headers, and query params.
        /// </summary>
        /// <typeparam name="T">The target type to reflect.</typeparam>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithReflectedInfo<T>(this IRestClientPipelineBuilder builder) where T : class
        {
            Check.IsNotNull(builder, nameof(builder));

            // typeof(T) is recorded as a Type constructor argument rather than passed as a generic
            // parameter.
            return builder.With<ReflectedInfoHandler>(typeof(T));
        }

        /// <summary>
        /// Adds the pipeline handler that takes the target URI and fills in the header values for verbs, headers, and query params.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRequestInfo(this IRestClientPipelineBuilder builder)
        {
            Check.IsNotNull(builder, nameof(builder));

            return builder.With<RequestInfoHandler>();
        }

        /// <summary>
        /// Adds the pipeline handler that reflects the request and response model [and sometimes header] values into the URI. 
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="options">The configuration for the pipeline.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithReflectedUri(this IRestClientPipelineBuilder builder, PipelineOptions options)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The pipeline options are the handler's only constructor argument; WithReflected
            // passes its RestClientOptions here.
            return builder.With<ReflectedUriHandler>(options);
        }

        /// <summary>
        /// Adds the pipeline handler that marshals request models into content.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRequestMarshalling(this IRestClientPipelineBuilder builder)
        {
            Check.IsNotNull(builder, nameof(builder));

            return builder.With<RequestMarshallingHandler>();
        }

        /// <summary>
        /// Adds the delegator for automatic message signing.
        /// </summary>
        /// <param name="builder">The builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRequestHeaderSigning(this IRestClientPipelineBuilder builder)
        {
            // Unlike the other helpers, this records the handler without first checking the
            // builder.
            return builder.With<RequestHeaderSigningHandler>();
        }

        /// <summary>
        /// Adds the pipeline handler that marshals responses into expected response models.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithResponseMarshalling(this IRestClientPipelineBuilder builder)
        {
            Check.IsNotNull(builder, nameof(builder));

            return builder.With<ResponseMarshallingHandler>();
        }

        /// <summary>
        /// Adds a retry capability for standard issue HTTP GET requests.
        /// </summary>
        /// <param name="builder">The builder instance to alter.</param>
        /// <param name="name">The name of the retry.</param>
        /// <param name="retryStrategy">The retry strategy to use.</param>
        /// <param name="detectionStrategy">The detection strategy for what to retry.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRetry(this IRestClientPipelineBuilder builder, string name,
            IRetryStrategy retryStrategy, IRetryDetectionStrategy detectionStrategy)
        {
            Check.IsNotNull(builder, nameof(builder));

            // Name and both strategies are recorded unchecked, so null values reach
            // HttpRetryHandler's constructor as they are.
            return builder.With<HttpRetryHandler>(name, retryStrategy, detectionStrategy);
        }

        /// <summary>
        /// Adds a retry capability for standard issue HTTP GET requests that takes a mainbranch link key.
        /// </summary>
        /// <param name="builder">The builder instance to alter.</param>
        /// <param name="name">The name of the retry.</param>
        /// <param name="retryStrategy">The retry strategy to use.</param>
        /// <param name="detectionStrategy">The detection strategy for what to retry.</param>
        /// <param name="linkedRetryKey">The shared retry link.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRetry(this IRestClientPipelineBuilder builder, string name,
            IRetryStrategy retryStrategy, IRetryDetectionStrategy detectionStrategy, string linkedRetryKey)
        {
            Check.IsNotNull(builder, nameof(builder));

            // linkedRetryKey is recorded as a fourth argument. WithFluent and WithReflected pass
            // RetrySecretSwapLinkName here.
            return builder.With<HttpRetryHandler>(name, retryStrategy, detectionStrategy, linkedRetryKey);
        }

        /// <summary>
        /// Adds a retry-after circuit breaker with the given tolerance to the pipeline builder.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="name">Breaker instance name for sharing.</param>
        /// <param name="tolerance">The amount of time to listen to after a retry-after response.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRetryAfterCircuitBreaker(this IRestClientPipelineBuilder builder, string name,
            TimeSpan tolerance)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The name is recorded as the first argument and the tolerance as the second.
            return builder.With<RetryAfterCircuitBreakerHandler>(name, tolerance);
        }

        /// <summary>
        /// Adds a retry-after circuit breaker with the given tolerance to the pipeline builder.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="name">Breaker instance name for sharing.</param>
        /// <param name="tolerance">The amount of time to listen to after a retry-after response.</param>
        /// <param name="matchingStatusCodes">The status codes which trigger behavior.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRetryAfterCircuitBreaker(this IRestClientPipelineBuilder builder, string name,
            TimeSpan tolerance, params HttpStatusCode[] matchingStatusCodes)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The status codes follow as a third argument. An empty params list records an empty
            // array, not null.
            return builder.With<RetryAfterCircuitBreakerHandler>(name, tolerance, matchingStatusCodes);
        }

        /// <summary>
        /// Adds a per request name retry-after circuit breaker with the given tolerance to the pipeline builder.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="name">Breaker instance name for sharing.</param>
        /// <param name="tolerance">The amount of time to listen to after a retry-after response.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRetryAfterCircuitBreakerPerRequestName(this IRestClientPipelineBuilder builder,
            string name, TimeSpan tolerance)
        {
            Check.IsNotNull(builder, nameof(builder));

            // Same arguments as WithRetryAfterCircuitBreaker, but recorded for
            // RetryAfterPerRequestNameCircuitBreakerHandler.
            return builder.With<RetryAfterPerRequestNameCircuitBreakerHandler>(name, tolerance);
        }

        /// <summary>
        /// Adds a per request name retry-after circuit breaker with the given tolerance to the pipeline builder.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <param name="name">Breaker instance name for sharing.</param>
        /// <param name="tolerance">The amount of time to listen to after a retry-after response.</param>
        /// <param name="matchingStatusCodes">The status codes which trigger behavior.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithRetryAfterCircuitBreakerPerRequestName(this IRestClientPipelineBuilder builder,
            string name, TimeSpan tolerance, params HttpStatusCode[] matchingStatusCodes)
        {
            Check.IsNotNull(builder, nameof(builder));

            // Status codes are passed as a single array argument after name and tolerance.
            return builder.With<RetryAfterPerRequestNameCircuitBreakerHandler>(name, tolerance, matchingStatusCodes);
        }

        /// <summary>
        /// Adds an [operation] cancellation due to timeout exception translator to the pipeline builder.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithTimeoutTranslation(this IRestClientPipelineBuilder builder)
        {
            Check.IsNotNull(builder, nameof(builder));

            // The handler is recorded with no constructor arguments.
            return builder.With<TimeoutTranslationHandler>();
        }

        /// <summary>
        /// Adds an observer which will add open tracing information to the context for use when creating
        /// custom http requests.
        /// </summary>
        /// <param name="builder">The pipeline builder instance to alter.</param>
        /// <returns>The pipeline builder instance.</returns>
        public static IRestClientPipelineBuilder WithOpenTracing(this IRestClientPipelineBuilder builder)
        {
            Check.IsNotNull(builder, nameof(builder));

            // Registered only when IncludeTracing is set in the fluent helpers, before the HTTP
            // handler.
            return builder.With<OpenTracingHandler>();
        }

        /// <summary>
        /// Mutates the caller's RestClientOptions. Any non-null oauthOptions overwrites SignerType
        /// with OAuth2, including Null or another type. Null oauthOptions leaves everything
        /// unchanged.
        /// </summary>
        private static void CheckOAuth2OptionsConsistency(RestClientOptions options, PipelineOptions oauthOptions)
        {
            if (oauthOptions != null)
            {
                options.Authorization.SignerType = RequestSignerType.OAuth2;
            }
        }

        /// <summary>
        /// Fills missing OAuth host parts from a DefaultHostAttribute on T, field by field, so any
        /// value the caller set is kept.
        /// </summary>
        private static PipelineOptions FixUpOAuth2DefaultForReflected<T>(PipelineOptions oauthOptions)
        {
            // ToMaybe turns a missing attribute into an empty Maybe instead of a null reference.
            Maybe<DefaultHostAttribute> defaultHostAttributeMaybe = typeof(T).GetTypeInfo()
                .GetCustomAttribute<DefaultHostAttribute>()
                .ToMaybe();

            if (!defaultHostAttributeMaybe.HasValue)
            {
                // No attribute means no defaults, so the input is returned unchanged and may still
                // be null.
                return oauthOptions;
            }

            // If port is -1 we'll use no port override
            int? port = defaultHostAttributeMaybe.Value.Port != -1
                ? defaultHostAttributeMaybe.Value.Port
                : (int?)null;

            if (oauthOptions == null)
            {
                // With no caller options, a new PipelineOptions is created with only Host filled
                // from the attribute. Every other property keeps its default.
                return new PipelineOptions
                {
                    Host = new UriFragment
                    {
                        Scheme = defaultHostAttributeMaybe.Value.Scheme,
                        Host = defaultHostAttributeMaybe.Value.Host,
                        Port = port,
                        Path = defaultHostAttributeMaybe.Value.AuthPath
                    }
                };
            }

            // A missing Host is replaced whole from the attribute; the per-field fallbacks below
            // then find nothing null.
            oauthOptions.Host = oauthOptions.Host ?? new UriFragment
            {
                Scheme = defaultHostAttributeMaybe.Value.Scheme,
                Host = defaultHostAttributeMaybe.Value.Host,
                Port = port,
                Path = defaultHostAttributeMaybe.Value.AuthPath
            };

            // For a caller-supplied Host, each null part is filled separately. For example, Scheme
            // https with Host and Port null and attribute Port 8443 gives Scheme https, the
            // attribute's host and Port 8443. With attribute Port -1, Port stays null.
            oauthOptions.Host.Scheme = oauthOptions.Host.Scheme ?? defaultHostAttributeMaybe.Value.Scheme;
            oauthOptions.Host.Host = oauthOptions.Host.Host ?? defaultHostAttributeMaybe.Value.Host;
            oauthOptions.Host.Port = oauthOptions.Host.Port ?? port;
            oauthOptions.Host.Path = oauthOptions.Host.Path ?? defaultHostAttributeMaybe.Value.AuthPath;

            // The same instance that was passed in is returned, now modified in place.
            return oauthOptions;
        }


        /// <summary>
        /// The retry link name for OAuth 2.0 secret-swapping.
        /// </summary>
        public static readonly string RetrySecretSwapLinkName = "RetryDefaultSecretSwap";

        /// <summary>
        /// The retry name for OAuth 2.0 secret-swapping on generic HTTP requests.
        /// </summary>
        public static readonly string RetrySecretSwapName = "OAuth2SecretSwapRetry";
    }
}
