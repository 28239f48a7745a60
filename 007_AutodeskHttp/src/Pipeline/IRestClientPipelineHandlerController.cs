/*
 * Lets a pipeline handler ask, per request context, whether it is enabled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline;

public interface IRestClientPipelineHandlerController
{
    Task<bool> IsEnabled(IRestClientContext context, CancellationToken ct);
}
