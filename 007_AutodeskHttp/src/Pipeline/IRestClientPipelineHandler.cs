using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline;

public interface IRestClientPipelineHandler
{
    /// <summary>
    /// A chain of handlers, to make this into a pipeline.
    /// </summary>
    IRestClientPipelineHandler InnerHandler { get; set; }
    
    IRestClientPipelineHandlerController HandlerController { get; set; }

    Task SendAsync(IRestClientContext context, CancellationToken cancellationToken);
}
