/*
 * Abstract template for a pipeline handler: optional PreInvokeAsync and PostInvokeAsync hooks
 * around a required InvokeAsync. The abstract InnerHandler and HandlerController properties are
 * given storage by concrete handlers such as RestClientPipelineDelegatingHandler.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Represents the template calls for a pipeline handler.
    /// </summary>
    public abstract class RestClientPipelineHandlerImpl
    {
        /// <summary>
        /// Protected hiding the constructor.
        /// </summary>
        protected RestClientPipelineHandlerImpl()
        {

        }

        /// <summary>
        /// Mutating method representing work before invocation of the next/inner handler.
        /// </summary>
        /// <param name="context">The context being operated on.</param>
        /// <param name="cancellationToken">Allows cancellation.</param>
        /// <returns>Task of this method to enable chaining and waiting for completion.</returns>
        public virtual Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // The default is a no-op that completes at once, so overriding it is optional.
            return Task.CompletedTask;
        }

        /// <summary>
        /// The action to perform to pass on the request to the next handler in the pipeline.
        /// </summary>
        /// <param name="context">The context being operated on.</param>
        /// <param name="cancellationToken">Allows cancellation.</param>
        /// <returns>Task representing completion of the operation.</returns>
        public abstract Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken);

        /// <summary>
        /// Mutating method representing work after invocation of the request/response cycle.
        /// </summary>
        /// <param name="context">The context being operated on.</param>
        /// <param name="cancellationToken">Allows cancellation.</param>
        /// <returns>Task of this method to enable chaining and waiting for completion.</returns>
        public virtual Task PostInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // The default is a no-op. RestClientPipelineDelegatingHandler calls this only after
            // InvokeAsync succeeds.
            return Task.CompletedTask;
        }

        /// <summary>
        /// The inner handler reference from a pipeline processing standpoint.
        /// </summary>
        public abstract IRestClientPipelineHandler InnerHandler { get; set; }

        /// <summary>
        /// The mechanism which maintains the running state of the handler.
        /// </summary>
        public abstract IRestClientPipelineHandlerController HandlerController { get; set; }
    }
}
