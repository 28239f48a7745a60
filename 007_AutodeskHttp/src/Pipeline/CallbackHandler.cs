using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Allow for callbacks to provided for observers to consume during the pipeline
    /// </summary>
    public class CallbackHandler : RestClientPipelineDelegatingHandler
    {
        /// <summary>
        /// Callback executed before the pipeline is called
        /// </summary>
        public Action<IRestClientContext> BeforeInvoke { get; set; }

        /// <summary>
        /// Callback executed after the pipeline is called
        /// </summary>
        public Action<IRestClientContext> AfterInvoke { get; set; }

        /// <summary>
        /// Executed before the individual pipeline is invoked
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            BeforeInvoke?.Invoke(context);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Executed after the individual pipeline is invoked
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task PostInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            AfterInvoke?.Invoke(context);
            return Task.FromResult(0);
        }
    }
}
