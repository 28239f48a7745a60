/*
 * Base for factories that build a typed client: Create takes a pipeline builder from the service
 * provider, lets the caller add to it, then adds the reflected or fluent stage and passes the
 * result to CreateBare, which subclasses implement.
 */
using System;
using Autodesk.Http.Pipeline;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.DevPortal
    {
    public abstract class ClientFactoryBase<TClient> : IClientFactoryPattern<TClient>
        where TClient : class
        {
        protected IServiceProvider _serviceProvider;
        protected readonly bool _isReflected;

        [UsedImplicitly]
        protected ClientFactoryBase(IServiceProvider serviceProvider, bool isReflected)
            {
            _serviceProvider = serviceProvider;
            _isReflected = isReflected;
            }

        public TClient Create(RestClientOptions options, Action<IRestClientPipelineBuilder, IServiceProvider> builds = null)
            {
            var builder = _serviceProvider.GetRequiredService<IRestClientPipelineBuilder>();
            if (builds != null)
                {
                // Caller additions run before WithReflected or WithFluent, so they are registered
                // on the builder first.
                builds(builder, _serviceProvider);
                }

            // _isReflected is fixed at construction and selects WithReflected<TClient> or
            // WithFluent.
            builder = _isReflected
                ? builder.WithReflected<TClient>(options)
                : builder.WithFluent(options);

            return CreateBare(options, builder);
            }

        public abstract TClient CreateBare(RestClientOptions options, Autodesk.Http.Pipeline.IRestClientPipelineBuilder builder);
        }
    }
