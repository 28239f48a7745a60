using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.Retry;
using System.Resources;

namespace Autodesk.Http.Pipeline
{
    public class RestClientPipeline : IRestClientPipeline, IDisposable
    {
        private readonly ILogger<RestClientPipeline> _logger;
        private bool _disposedValue;
        private readonly LinkedList<IRestClientPipelineHandler> _handlers = new();

        /// <inheritdoc />
        public ConcurrentDictionary<string, object> Properties { get; } = new();

        /// <summary>
        /// Initializes a new instance of the <see cref="RestClientPipeline"/> class.
        /// </summary>
        public RestClientPipeline()
        {
            Properties[RestPipelinePropertyConstants.UnifiedCircuitBreakerObserverPropertyName] = new EventAccumulatingCircuitBreakerObserver();
            Properties[RestPipelinePropertyConstants.UnifiedRetryObserverPropertyName] = new EventAccumulatingRetryObserver();
        }

        public RestClientPipeline(ILogger<RestClientPipeline> logger) : this()
        {
            _logger = logger;
        }

        /// <inheritdoc />
        public void AddHandlerAfter<T>(IRestClientPipelineHandler handler) where T : IRestClientPipelineHandler
        {
            Check.IsNotNull(handler, nameof(IRestClientPipelineHandler));
            var current = Find(typeof(T));
            if (current == null)
            {
                throw new ArgumentException("Unable to find matching handler - cannot add requested handler", nameof(T));
            }

            if (current.Next != null)
            {
                handler.InnerHandler = current.Next.Value;
            }
            current.Value.InnerHandler = handler;
            _handlers.AddAfter(current, handler);
        }

        /// <inheritdoc />
        public void AddHandlersAfter<T>(IEnumerable<IRestClientPipelineHandler> handlers) where T : IRestClientPipelineHandler
        {
            Check.IsNotNull(handlers, nameof(handlers));
            var current = Find(typeof(T));
            if (current == null)
            {
                throw new ArgumentException("Unable to find matching handler - cannot add requested handler", nameof(T));
            }
            AddHandlersAfter(current, handlers);
        }


        /// <summary>
        /// Adds a collection of handlers immediately after the specified node in the pipeline, preserving order
        /// </summary>
        /// <param name="node">The starting position in the linked list</param>
        /// <param name="pipelineHandlers">The handlers to be added</param>
        private void AddHandlersAfter(LinkedListNode<IRestClientPipelineHandler> node, IEnumerable<IRestClientPipelineHandler> pipelineHandlers)
        {
            var handlers = pipelineHandlers.Where(h => h != null).ToArray();
            if (!handlers.Any())
            {
                return;
            }

            var originalTailNode = node.Next;

            foreach (var handler in handlers)
            {
                node.Value.InnerHandler = handler; // adding after handler so update inner chain
                node = _handlers.AddAfter(node, handler);
            }

            // finalize link up after the node insertion
            if (originalTailNode != null)
            {
                handlers.Last().InnerHandler = originalTailNode.Value;
            }
        }



        /// <inheritdoc />
        public void AddHandlerBefore<T>(IRestClientPipelineHandler handler) where T : IRestClientPipelineHandler
        {
            Check.IsNotNull(handler, nameof(IRestClientPipelineHandler));
            var current = Find(typeof(T));
            if (current == null)
            {
                throw new ArgumentException("Unable to find matching handler - cannot add requested handler", nameof(T));
            }

            handler.InnerHandler = current.Value;
            if (current.Previous != null)
            {
                current.Previous.Value.InnerHandler = handler;
            }

            _handlers.AddBefore(current, handler);
        }

        /// <inheritdoc />
        public void AddHandlersBefore<T>(IEnumerable<IRestClientPipelineHandler> handlers) where T : IRestClientPipelineHandler
        {
            Check.IsNotNull(handlers, nameof(handlers));
            var current = Find(typeof(T));
            if (current == null)
            {
                throw new ArgumentException("Unable to find matching handler - cannot add requested handler", nameof(T));
            }
            // the current handler doesn't have a previous handler
            if (current.Previous == null)
            {
                AddHandlers(handlers);
                return;
            }
            AddHandlersAfter(current.Previous, handlers);
        }

        /// <inheritdoc />
        public void AddHandlerFirst(IRestClientPipelineHandler handler)
        {
            Check.IsNotNull(handler, nameof(IRestClientPipelineHandler));
            var outerMostHandler = _handlers.First;
            _handlers.AddFirst(handler);
            if (outerMostHandler != null)
            {
                handler.InnerHandler = outerMostHandler.Value;
            }
        }

        /// <inheritdoc />
        public void AddHandlerLast(IRestClientPipelineHandler handler)
        {
            Check.IsNotNull(handler, nameof(IRestClientPipelineHandler));
            var innerMostHandler = _handlers.Last;
            _handlers.AddLast(handler);
            if (innerMostHandler != null)
            {
                innerMostHandler.Value.InnerHandler = handler;
            }
        }

        /// <inheritdoc />
        public void AddHandlers(IEnumerable<IRestClientPipelineHandler> handlers)
        {
            Check.IsNotNull(handlers, nameof(System.Collections.IEnumerable));
            // we are adding these handlers at the head of the pipeline, so reverse the collection in order
            // to add them in the order provided (as opposed to reverse order)
            foreach (var handler in handlers.Reverse().Where(h => h != null))
            {
                AddHandlerFirst(handler);
            }
        }

        /// <inheritdoc />
        public T FindHandler<T>() where T : IRestClientPipelineHandler
        {
            var result = Find(typeof(T));
            if (result == null)
            {
                return default;
            }

            return (T)result.Value;
        }

        /// <inheritdoc />
        public IReadOnlyCollection<IRestClientPipelineHandler> Handlers => _handlers;

        /// <inheritdoc />
        public async Task SendAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            Check.IsNotNull(context, nameof(context));
            Check.IsNotNull(context.Pipeline, nameof(context.Pipeline));
            Check.IsNotNull(context.Pipeline.Options, nameof(context.Pipeline.Options));
            Check.IsPositive(_handlers.Count, "node count");

            using (_logger?.BeginScope(new PipelineLogScope(Options?.Name)))
            {
                try
                {
                    await _handlers.First.Value.SendAsync(context, cancellationToken).ConfigureAwait(false);
                    return;
                }
                catch when (RequestCleanup(context))
                {
                    // the filter only performs cleanup and never catches the exception
                    return;
                }
                finally
                {
                    context?.RequestContext?.HttpRequest?.Dispose();
                }
            }
        }

        /// <summary>
        /// Error handlers should not be present, but when generated and custom request parsing (with the default parser) and missed bugs occur, the request needs to be disposed if it exists.
        /// </summary>
        /// <param name="context">The rest client context.</param>
        /// <returns>A bool indicating recovery outcome for when this is called in a catch.</returns>
        private bool RequestCleanup(IRestClientContext context)
        {
            if (context != null)
            {
                context.ResponseContext?.HttpResponse?.Dispose();
            }

            return false;
        }

        /// <inheritdoc />
        public void RemoveAllHandlers<T>() where T : IRestClientPipelineHandler
        {
            var nodes = _handlers.Where(h => h.GetType() == typeof(T)).ToList();
            foreach (var node in nodes)
            {
                var toBeRemoved = _handlers.Find(node);
                if (toBeRemoved != null)
                {
                    RemoveNode(toBeRemoved);
                }
            }
        }

        /// <inheritdoc />
        public void RemoveHandler<T>() where T : IRestClientPipelineHandler
        {
            var toBeRemoved = Find(typeof(T));
            if (toBeRemoved == null)
            {
                return;
            }
            RemoveNode(toBeRemoved);
        }

        /// <inheritdoc />
        public void ReplaceHandler<T>(IRestClientPipelineHandler handler) where T : IRestClientPipelineHandler
        {
            Check.IsNotNull(handler, nameof(IRestClientPipelineHandler));
            var replace = Find(typeof(T));
            if (replace == null)
            {
                return;
            }

            // link up the previous to the new to get chaining set
            if (replace.Previous != null)
            {
                replace.Previous.Value.InnerHandler = handler;
            }

            if (replace.Next != null)
            {
                handler.InnerHandler = replace.Next.Value;
            }

            // add new before finding to avoid NRE
            _handlers.AddAfter(replace, handler);
            _handlers.Remove(replace);
        }

        /// <inheritdoc />
        public ICircuitBreakerObserver Circuits => this.GetPropertyObject<ICircuitBreakerObserver>(RestPipelinePropertyConstants.UnifiedCircuitBreakerObserverPropertyName).Value;

        /// <inheritdoc />
        public PipelineOptions Options { get; set; }

        /// <inheritdoc />
        public IHttpRetryObserver Retriers => this.GetPropertyObject<IHttpRetryObserver>(RestPipelinePropertyConstants.UnifiedRetryObserverPropertyName).Value;

        // searches for a handler of a specific type
        private LinkedListNode<IRestClientPipelineHandler> Find(Type handlerType)
        {
            var lhandler = _handlers.FirstOrDefault(h => h.GetType() == handlerType);
            if (lhandler == null)
            {
                return null;
            }
            return _handlers.Find(lhandler);
        }

        // removes a standard node within the linked list
        private void RemoveNode(LinkedListNode<IRestClientPipelineHandler> node)
        {
            if (node.Previous != null)
            {
                node.Previous.Value.InnerHandler = node.Next?.Value;
            }

            _handlers.Remove(node);
        }

        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposedValue)
            {
                return;
            }

            if (disposing)
            {
                // handlers
                if (Options != null)
                {
                    foreach (var teardownAction in Options.PipelineTeardownConfigurator)
                    {
                        try
                        {
                            teardownAction.Invoke(this);
                        }
                        catch
                        {
                            // no logger available here, so just skip
                        }
                    }
                }


                foreach (var disposable in _handlers.OfType<IDisposable>())
                {
                    disposable.Dispose();
                }

                // properties
                foreach (var disposable in Properties.Values.Where(x => x != null).OfType<IDisposable>())
                {
                    disposable.Dispose();
                }
            }

            _disposedValue = true;
        }


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
