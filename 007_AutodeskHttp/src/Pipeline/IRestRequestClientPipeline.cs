/*
 * Read-only view of a client pipeline: shared properties in a concurrent dictionary, options,
 * circuit breaker and retry observers, and its handlers with lookup by handler type.
 */
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.Retry;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Autodesk.Http.Pipeline;

public interface IRestRequestClientPipeline
{
    ConcurrentDictionary<string, object> Properties { get; }

    PipelineOptions Options { get; }
    
    ICircuitBreakerObserver Circuits { get; }
    
    IHttpRetryObserver Retriers { get; }

    IReadOnlyCollection<IRestClientPipelineHandler> Handlers { get; }

    T FindHandler<T>() where T : IRestClientPipelineHandler;
}
