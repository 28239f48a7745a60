using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline;

/// <summary>A complete pipeline, suitable for use in an <see cref="T:Autodesk.Http.Reflection.IReflectedRestClient" />.</summary>
public interface IRestClientPipeline : IRestRequestClientPipeline, IDisposable
{
    void AddHandlerFirst(IRestClientPipelineHandler handler);
    void AddHandlerLast(IRestClientPipelineHandler handler);
    void AddHandlerAfter<T>(IRestClientPipelineHandler handler) where T : IRestClientPipelineHandler;
    void AddHandlersAfter<T>(IEnumerable<IRestClientPipelineHandler> handlers) where T : IRestClientPipelineHandler;

    void AddHandlerBefore<T>(IRestClientPipelineHandler handler) where T : IRestClientPipelineHandler;
    void AddHandlersBefore<T>(IEnumerable<IRestClientPipelineHandler> handlers) where T : IRestClientPipelineHandler;
    void AddHandlers(IEnumerable<IRestClientPipelineHandler> handlers);

    /// <summary>
    /// Send a request through the pipeline.
    /// </summary>
    /// <param name="context">The context, containing the current HTTP context.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns></returns>
    Task SendAsync(IRestClientContext context, CancellationToken cancellationToken);

    /// <summary>
    /// Remove a handler from the pipeline.
    /// </summary>
    /// <typeparam name="T">The type to match on; includes all subtypes.</typeparam>
    void RemoveHandler<T>() where T : IRestClientPipelineHandler;
    void RemoveAllHandlers<T>() where T : IRestClientPipelineHandler;

    /// <summary>
    /// Replace a handler.
    /// </summary>
    /// <typeparam name="T">The replacement handler type.</typeparam>
    /// <param name="handler">The new handler.</param>
    void ReplaceHandler<T>(IRestClientPipelineHandler handler) where T : IRestClientPipelineHandler;
}
