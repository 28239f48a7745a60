using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.Retry;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Default pipeline builder subsystem
    /// </summary>
    public class RestClientPipelineBuilder : IRestClientPipelineBuilder
    {
        private PipelineOptions _options;
        private readonly List<RestClientPipelineHandlerDescriptor> _descriptors = new List<RestClientPipelineHandlerDescriptor>();
        private readonly List<Action<IRestRequestClientPipeline, IServiceProvider>> _configureActions = new List<Action<IRestRequestClientPipeline, IServiceProvider>>();
        private readonly List<Action<IRestClientPipeline, IServiceProvider>> _modifyActions = new List<Action<IRestClientPipeline, IServiceProvider>>();

        /// <inheritdoc />
        public IRestClientPipelineBuilder With(RestClientPipelineHandlerDescriptor desc)
        {
            // validate args
            Check.IsNotNull(desc, nameof(desc));

            // queue up the requests
            _descriptors.Add(desc);

            // fluency
            return this;
        }

        /// <inheritdoc />
        public IRestClientPipelineBuilder WithOptions(PipelineOptions options)
        {
            // arg validation
            Check.IsNotNull(options, nameof(options));

            // save for later
            _options = options;

            // fluency
            return this;
        }

        /// <inheritdoc />
        public IRestClientPipelineBuilder ConfigurePostBuild(Action<IRestRequestClientPipeline, IServiceProvider> configureAction)
        {
            // queue up the request
            if (configureAction != null) _configureActions.Add(configureAction);

            // fluency
            return this;
        }

        /// <inheritdoc />
        public IRestClientPipelineBuilder ModifyBuild(Action<IRestClientPipeline, IServiceProvider> modifyAction)
        {
            // queue up the request
            if (modifyAction != null) _modifyActions.Add(modifyAction);

            // fluency
            return this;
        }

        /// <inheritdoc />
        public virtual IRestClientPipeline Build(IServiceProvider sp)
        {
            //validate args
            Check.IsNotNull(sp, nameof(sp));

            // prepare default options first
            var options = _options ?? new PipelineOptions();

            // modify the builder prior to build
            this.ModifyBuild(options.PipelineModifiers);

            // configure the builder just prior to build
            this.ConfigurePostBuild(options.PipelinePostBuildConfigurator);

            // instantiate the pipeline
            var pipeline = new RestClientPipeline(sp.GetService<ILoggerFactory>()?.CreateLogger<RestClientPipeline>())
            {
                Options = options,
            };

            // instantiate the pipeline decorators
            InstantiateHandlers(_descriptors, pipeline, sp);

            // modify the pipeline after build
            ExecuteModifyActions(_modifyActions, pipeline, sp);

            // replace default circuit breaker observer with one tracking the actionable pipeline
            ReplaceCircuitBreakerObserver(pipeline, sp);
            
            // replace default retry observer with one tracking the actionable pipeline
            ReplaceRetryObserver(pipeline, sp);

            // configure the pipeline after build
            ExecuteConfigureActions(_configureActions, pipeline, sp);

            return pipeline;
        }

        /// <summary>
        /// Executes all queued build-deferred pipeline configurations
        /// </summary>
        protected virtual void ExecuteConfigureActions(List<Action<IRestRequestClientPipeline, IServiceProvider>> configureActions, IRestRequestClientPipeline pipeline, IServiceProvider sp)
        {
            Check.IsNotNull(configureActions, nameof(configureActions));

            // after build configuration
            foreach (var configureAction in configureActions)
            {
                configureAction(pipeline, sp);
            }
        }

        /// <summary>
        /// Executes all queued build-deferred pipeline modifications
        /// </summary>
        protected virtual void ExecuteModifyActions(List<Action<IRestClientPipeline, IServiceProvider>> modifyActions, IRestClientPipeline pipeline, IServiceProvider sp)
        {
            Check.IsNotNull(modifyActions, nameof(modifyActions));

            // after build configuration
            foreach (var modifyAction in modifyActions)
            {
                modifyAction(pipeline, sp);
            }
        }

        /// <summary>
        /// Creates new instances of pipeline handlers and queues them up to the provided pipeline.
        /// </summary>
        protected virtual void InstantiateHandlers(IEnumerable<RestClientPipelineHandlerDescriptor> descriptors, IRestClientPipeline pipeline, IServiceProvider sp)
        {
            // validate args
            Check.IsNotNull(descriptors, nameof(descriptors));
            Check.IsNotNull(pipeline, nameof(pipeline));
            Check.IsNotNull(sp, nameof(sp));

            foreach (var d in descriptors)
            {
                //instantiate handler through factory or activation with constructor arguments
                IRestClientPipelineHandler h;
                IRestClientPipelineHandlerController controller = null;
                if (d.HandlerFactory == null)
                {
                    h = (IRestClientPipelineHandler)ActivatorUtilities.CreateInstance(sp, d.HandlerType, d.ConstructorArguments);
                }
                else
                {
                    h = d.HandlerFactory(sp);
                }

                // instantiate handler controller if required
                if (d.ControllerDescriptor != null)
                {
                    if (d.ControllerDescriptor.ControllerFactory == null)
                    {
                        controller = (IRestClientPipelineHandlerController)ActivatorUtilities.CreateInstance(sp, d.ControllerDescriptor.ControllerType, d.ControllerDescriptor.ConstructorArguments);
                    }
                    else
                    {
                        controller = d.ControllerDescriptor.ControllerFactory(sp);
                    }
                }

                // add the handler to the pipeline
                if (h != null)
                {
                    if (controller != null)
                    {
                        h.HandlerController = controller;
                    }

                    pipeline.AddHandlerLast(h);
                }
            }
        }

        /// <summary>
        /// Updates the CircuitBreakerObserver object in the pipeline properties with one tracking the assigned pipeline state
        /// </summary>
        protected virtual void ReplaceCircuitBreakerObserver(IRestClientPipeline pipeline, IServiceProvider sp)
        {
            Check.IsNotNull(pipeline, nameof(pipeline));
            Check.IsNotNull(sp, nameof(sp));

            var configs = pipeline.Handlers.Where(h => h is ICircuitBreakerHandler).Cast<ICircuitBreakerHandler>().Select(h => h.Config).ToArray();

            using (var sourceObserver = pipeline.GetPropertyObject<EventAccumulatingCircuitBreakerObserver>(RestPipelinePropertyConstants.UnifiedCircuitBreakerObserverPropertyName).Value)
            {
                var newObserver = new CircuitBreakerObserver(
                    sp.GetRequiredService<Autodesk.Extensions.Mocking.ITime>(),
                    sp.GetRequiredService<ILoggerFactory>().CreateLogger<CircuitBreakerObserver>(),
                    configs);

                sourceObserver.TransferEvents(newObserver);
                pipeline.Properties[RestPipelinePropertyConstants.UnifiedCircuitBreakerObserverPropertyName] = newObserver;
            }
        }


        /// <summary>
        /// Updates the Retry Observer object in the pipeline properties with one tracking the assigned pipeline state
        /// </summary>
        protected virtual void ReplaceRetryObserver(IRestClientPipeline pipeline, IServiceProvider sp)
        {
            Check.IsNotNull(pipeline, nameof(pipeline));
            Check.IsNotNull(sp, nameof(sp));

            IHttpRetryObserver[] retryObservers = [.. pipeline.Handlers.Where(h => h is IHttpRetryObserver).Cast<IHttpRetryObserver>()];

            using (var sourceObserver = pipeline.GetPropertyObject<EventAccumulatingRetryObserver>(RestPipelinePropertyConstants.UnifiedRetryObserverPropertyName).Value)
            {

                var newObserver = new HttpRetryObserver(retryObservers);
                sourceObserver.TransferEvents(newObserver);

                pipeline.Properties[RestPipelinePropertyConstants.UnifiedRetryObserverPropertyName] = newObserver;
            }


        }
    }
}
