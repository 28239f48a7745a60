using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// An interface implemented by REST clients.
    /// </summary>
    public interface IFluentRestServiceClient : IDisposable
    {
        /// <summary>
        /// Gets the client's <see cref="RestClientOptions"/>.
        /// </summary>
        RestClientOptions Options { get; }

        /// <summary>
        /// Sends a request to the service.
        /// </summary>
        /// <typeparam name="TResponse">The type of response</typeparam>
        /// <param name="request">The request to send</param>
        /// <param name="requestMarshaller">Marshals <paramref name="request"/> into an <see cref="HttpRequestMessage"/> instance.</param>
        /// <param name="cancellationToken">A cancellation token whose cancellation signals that the request should abort.</param>
        /// <param name="responseMarshaller">The marshaller to use with transforming HTTP response messages into the appropriate objects</param>
        /// <returns>When the task completes, contains the response for the request.</returns>
        /// <exception cref="ArgumentNullException">If either <paramref name="request"/> or <paramref name="requestMarshaller"/> are null.</exception>
        Task<TResponse> SendAsync<TResponse>(RestRequest request, IMarshaller<RestRequest, HttpRequestMessage> requestMarshaller, IMarshaller<HttpResponseMessage, RestResponse> responseMarshaller, CancellationToken cancellationToken = default)
            where TResponse : RestResponse, new();

        /// <summary>
        /// Begins the fluent process of building a request.  Each part of the request is built by a chained method call ending
        /// with calling WithResponse.
        /// </summary>
        ISelectMethod BuildRequest();
    }
}
