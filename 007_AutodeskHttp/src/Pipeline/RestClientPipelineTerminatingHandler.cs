using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// The last handler of a pipeline: it has no inner handler to delegate to, so it must perform the operation itself.
    /// </summary>
    public abstract class RestClientPipelineTerminatingHandler : RestClientPipelineDelegatingHandler
    {
        /// <summary>
        /// Performs the operation against the remote source.
        /// </summary>
        public abstract override Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken);
    }
}
