/*
 * Base for chained pipeline handlers: InvokeAsync runs PreInvokeAsync, hands the context to
 * InnerHandler.SendAsync, then runs PostInvokeAsync. SendAsync only forwards to InvokeAsync, which
 * is how an outer handler enters this one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    public abstract class RestClientPipelineHandlerBase : IRestClientPipelineHandler
    {
        public IRestClientPipelineHandler InnerHandler
        {
            get;
            set;
        }

        public IRestClientPipelineHandlerController HandlerController { get; set; }
        public Task SendAsync(IRestClientContext context, CancellationToken cancellationToken) => InvokeAsync(context, cancellationToken);

        public virtual async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            Check.IsNotNull(context, "execution context");
            // Every handler built on this class needs an inner handler set before it is invoked.
            Check.IsNotNull(InnerHandler, "inner handler");

            //all handlers should have the chance to "process"
            //async so that we are never on the original calling
            //thread
            await Task.Yield();
            try
            {
                await PreInvokeAsync(context, cancellationToken).ConfigureAwait(false);
                await InnerHandler.SendAsync(context, cancellationToken).ConfigureAwait(false);
                // Skipped if PreInvokeAsync or the inner handler throws.
                await PostInvokeAsync(context, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                // Runs in finally, so it also happens when an exception propagates.
                await Task.Yield();
            }
        }

        /// <summary>
        /// Default no-op hook, returning an already-completed task.
        /// </summary>
        public virtual Task PostInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            return Task.FromResult(0);
        }

        public virtual Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            return Task.FromResult(0);
        }
    }
}
