/*
 * Marshals a RestRequest into an HttpRequestMessage and asynchronously derives a name for the
 * request from its context.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline;

public interface IRestRequestMarshaller : IMarshaller<RestRequest, HttpRequestMessage>
{
    Task<string> GetRequestName(IRestClientContext context, RestRequest request, CancellationToken ct);
}
