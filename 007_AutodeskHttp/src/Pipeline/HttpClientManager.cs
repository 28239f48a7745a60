/*
 * Sends requests through the one HttpClient it is given. SendAsync completes once the response
 * headers arrive, so the body is read afterwards, and Dispose disposes that client.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    public sealed class HttpClientManager : IHttpClientManager
    {
        private readonly HttpClient httpClient;

        public HttpClientManager(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage message, CancellationToken token = default)
        {
            return httpClient.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, token);
        }

        public void Dispose()
        {
            httpClient.Dispose();
        }
    }
}
