/*
 * Adds two-legged OAuth2 client creation to ClientFactoryBase: like Create, it takes a builder
 * from the service provider and applies the caller's additions, but it also passes the token
 * options and a separate action for the token pipeline to WithReflected or WithFluent before
 * CreateBare.
 */
using System;
using Autodesk.Http.Pipeline;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.DevPortal
    {
    public abstract class OAuth2ClientFactoryBase<TClient> : ClientFactoryBase<TClient>, IOAuth2ClientFactoryPattern<TClient>
        where TClient : class
        {

        [UsedImplicitly]
        protected OAuth2ClientFactoryBase(IServiceProvider serviceProvider, bool isReflected) : base(serviceProvider, isReflected)
            {}


        /// <summary>
        /// builds configures the main pipeline, while oauth2Builds configures the token pipeline.
        /// </summary>
        public TClient CreateTwoLegged(RestClientOptions options, PipelineOptions oauthOptions, Action<IRestClientPipelineBuilder, IServiceProvider> builds = null, Action<IRestClientPipelineBuilder, IServiceProvider> oauth2Builds = null)
            {

            var builder = _serviceProvider.GetRequiredService<IRestClientPipelineBuilder>();
            if (builds != null)
                {
                builds(builder, _serviceProvider);
                }

            builder = _isReflected
                ? builder.WithReflected<TClient>(options, oauthOptions, oauth2Builds)
                : builder.WithFluent(options, oauthOptions, oauth2Builds);
            return CreateBare(options, builder);

            }
        }
    }
