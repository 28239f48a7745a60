using Autodesk.Http.Pipeline;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Reflection;

/// <summary>
/// An HTTP client which leverages reflection.
/// </summary>
public interface IReflectedRestClient : IDisposable
{
    /// <summary>
    /// The Request Marshaller, used to convert requests into outgoing messages.
    /// </summary>
    IRestRequestMarshaller RequestMarshaller { get; }
    
    /// <summary>
    /// The Response Marshaller, used to convert the HTTP response into a <see cref="RestResponse"/>.
    /// </summary>
    IRestResponseMarshaller ResponseMarshaller { get; }

    /// <summary>
    /// This object is used throughout the stack to determine certain limits, e.g., on the number of
    /// concurrent connections to a particular host+port combo.
    /// </summary>
    RestClientOptions Options { get; }

    /// <summary>
    /// Send this request and return a response.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">THe cancellation signal.</param>
    /// <typeparam name="TResponse">The type that will derive from RestResponse.</typeparam>
    /// <returns>A task that will resolve with the response.</returns>
    Task<TResponse> SendAsync<TResponse>(RestRequest request, CancellationToken cancellationToken) where TResponse : RestResponse, new();

    /// <summary>
    /// Send this request and return a response.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="signer">The middleware to use.</param>
    /// <param name="cancellationToken">THe cancellation signal.</param>
    /// <typeparam name="TResponse">The type that will derive from RestResponse.</typeparam>
    /// <returns>A task that will resolve with the response.</returns>
    Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestSigner signer, CancellationToken cancellationToken)
        where TResponse : RestResponse, new();

    /// <summary>
    /// Send this request and return a response.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="requestMarshaller">The request marshaller.</param>
    /// <param name="responseMarshaller">The response marshaller.</param>
    /// <param name="cancellationToken">THe cancellation signal.</param>
    /// <typeparam name="TResponse">The type that will derive from RestResponse.</typeparam>
    /// <returns>A task that will resolve with the response.</returns>
    Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestMarshaller requestMarshaller, IRestResponseMarshaller responseMarshaller, CancellationToken cancellationToken) where TResponse : RestResponse, new();

    /// <summary>
    /// Send this request and return a response.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="requestMarshaller">The request marshaller.</param>
    /// <param name="responseMarshaller">The response marshaller.</param>
    /// <param name="signer">The signer by which to adjust the request before sending; used to sign authorization headers.</param>
    /// <param name="cancellationToken">THe cancellation signal.</param>
    /// <typeparam name="TResponse">The type that will derive from RestResponse.</typeparam>
    /// <returns>A task that will resolve with the response.</returns>
    Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestMarshaller requestMarshaller, IRestResponseMarshaller responseMarshaller, IRestRequestSigner signer, CancellationToken cancellationToken) 
        where TResponse : RestResponse, new();

    /// <summary>
    /// Send this request and return a response.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="requestMarshaller">The request marshaller.</param>
    /// <param name="responseMarshaller">The response marshaller.</param>
    /// <param name="signer">The signer by which to adjust the request before sending; used to sign authorization headers.</param>
    /// <param name="requestTimeout">How long a request can live before we cancel it.</param>
    /// <param name="cancellationToken">THe cancellation signal.</param>
    /// <typeparam name="TResponse">The type that will derive from RestResponse.</typeparam>
    /// <returns>A task that will resolve with the response.</returns>
    Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestMarshaller requestMarshaller, IRestResponseMarshaller responseMarshaller, IRestRequestSigner signer, TimeSpan? requestTimeout, CancellationToken cancellationToken)
        where TResponse : RestResponse, new();
}
