/*
 * Sends one HttpRequestMessage and yields its response; the cancellation token defaults to none.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline;

public interface IHttpClientManager
{
    Task<HttpResponseMessage> SendAsync(HttpRequestMessage message, CancellationToken token = default);
}
