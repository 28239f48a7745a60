/*
 * Base pipeline handler that links to the next handler through InnerHandler and runs the
 * Pre/Invoke/Post template of RestClientPipelineHandlerImpl. SendAsync first asks the optional
 * HandlerController whether to run. A disabled handler passes the context straight to its inner
 * handler, skipping its own steps. The default InvokeAsync only forwards, so subclasses override
 * whichever step they need.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// A standard pipeline handler that is likely to just trampoline but may be useful to override on occasion.
    /// </summary>
    public class RestClientPipelineDelegatingHandler : RestClientPipelineHandlerImpl, IRestClientPipelineHandler
    {
        /// <summary>
        /// Constructor for interface members.
        /// </summary>
        protected RestClientPipelineDelegatingHandler()
        {

        }

        /// <summary>
        /// The next handler in the pipeline.
        /// </summary>
        public override IRestClientPipelineHandler InnerHandler { get; set; }

        /// <summary>
        /// Controls whether the handler is enabled or not.
        /// </summary>
        public override IRestClientPipelineHandlerController HandlerController { get; set; }

        /// <summary>
        /// The standard send-routine for the pipeline handler.
        /// </summary>
        /// <param name="context">The current context being operated on.</param>
        /// <param name="cancellationToken">Allows cancellation.</param>
        /// <returns>A task representing completion of the operation.</returns>
        public async Task SendAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // A missing controller means enabled. The controller is consulted once per send,
            // before any yield.
            bool handlerIsEnabled = HandlerController == null
                                    || await HandlerController.IsEnabled(context,
                                        cancellationToken).ConfigureAwait(false);

            bool useYieldPerHandler = context.Pipeline.Options.YieldPerHandler;

            // Task.Yield forces the rest of the handler to resume asynchronously instead of
            // running synchronously on the caller's stack.
            if (useYieldPerHandler)
            {
                await Task.Yield();
            }

            try
            {
                if (handlerIsEnabled)
                {
                    // PostInvokeAsync below runs only when PreInvokeAsync and InvokeAsync both
                    // complete without throwing.
                    await PreInvokeAsync(context, cancellationToken).ConfigureAwait(false);

                    await InvokeAsync(context, cancellationToken).ConfigureAwait(false);

                    await PostInvokeAsync(context, cancellationToken).ConfigureAwait(false);
                    return;
                }

                // A disabled handler forwards directly, bypassing any overridden PreInvokeAsync,
                // InvokeAsync and PostInvokeAsync.
                await GetInnerHandler().SendAsync(context, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                // Runs even when an earlier step throws, so the second yield happens on every exit
                // path.
                if (useYieldPerHandler)
                {
                    await Task.Yield();
                }
            }
        }

        /// <summary>
        /// Invocation-specific behavior.
        /// </summary>
        /// <param name="context">The context being operated on.</param>
        /// <param name="cancellationToken">Allows cancellation.</param>
        /// <returns>Task indicating completion of the operation.</returns>
        public override Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // A handler that does not override this simply passes the context on unchanged.
            return GetInnerHandler().SendAsync(context, cancellationToken);
        }

        private IRestClientPipelineHandler GetInnerHandler()
        {
            if (InnerHandler == null)
            {
                // A last handler in the chain must override InvokeAsync; reaching this forwarding
                // code with no inner handler throws NotSupportedException.
                throw new NotSupportedException("No inner handler has been configured yet an inner handler " +
                                                "has been delegated to");
            }

            return InnerHandler;
        }
    }
}
