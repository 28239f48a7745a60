/*
 * Sends a RestRequest through a request pipeline and returns the typed response. The SendAsync
 * overloads all funnel into the six-argument one, filling in the client's own marshallers, a null
 * signer or a null timeout as needed. Each call opens a new DI scope, resolves fresh runtime,
 * request and response contexts from it, loads them with the marshallers, request, signer, timeout
 * and response type, runs the pipeline, and reads the response the pipeline left in the response
 * context. The pipeline is held by the client and disposed with it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.Reflection;
public sealed class ReflectedRestClient : IReflectedRestClient
{
    private readonly IRestClientPipeline _pipeline;
    private readonly IRestRequestSignerSelector _restRequestSignerFactory;
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public ReflectedRestClient(
        IRestRequestSignerSelector restRequestSignerFactory,
        IServiceScopeFactory serviceScopeFactory,
        IRestClientPipeline pipeline,
        RestClientOptions options)
    {
        Check.IsNotNull(restRequestSignerFactory, nameof(restRequestSignerFactory));
        Check.IsNotNull(serviceScopeFactory, nameof(serviceScopeFactory));
        Check.IsNotNull(pipeline, nameof(IRestClientPipeline));
        Check.IsNotNull(options, nameof(RestClientOptions));

        _restRequestSignerFactory = restRequestSignerFactory;
        _serviceScopeFactory = serviceScopeFactory;
        _pipeline = pipeline;
        Options = options;
    }

    /// <summary>
    /// Set after construction, as ReflectedRestClientFactory does; the overloads without explicit
    /// marshallers pass these along, so they must be set before such a call.
    /// </summary>
    public IRestRequestMarshaller RequestMarshaller { get; set; }

    public IRestResponseMarshaller ResponseMarshaller { get; set; }

    public RestClientOptions Options { get; }

    /// <summary>
    ///     Performs a send request, without a signer.
    /// </summary>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    public Task<TResponse> SendAsync<TResponse>(RestRequest request, CancellationToken cancellationToken)
        where TResponse : RestResponse, new()
    {
        // Passing null here sends the call down to signer selection.
        return SendAsync<TResponse>(request, null, cancellationToken);
    }

    /// <summary>
    ///     Performs a send request, with a signer.
    /// </summary>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="request">The request.</param>
    /// <param name="signer">The signer.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    public Task<TResponse> SendAsync<TResponse>(
        RestRequest request,
        IRestRequestSigner signer,
        CancellationToken cancellationToken)
        where TResponse : RestResponse, new()
    {
        return SendAsync<TResponse>(request, RequestMarshaller, ResponseMarshaller, signer, requestTimeout: null, cancellationToken);
    }

    public Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestMarshaller requestMarshaller,
        IRestResponseMarshaller responseMarshaller, CancellationToken cancellationToken) where TResponse : RestResponse, new()
    {
        return SendAsync<TResponse>(request, requestMarshaller, responseMarshaller, null, null, cancellationToken);
    }

    public Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestMarshaller requestMarshaller,
        IRestResponseMarshaller responseMarshaller, IRestRequestSigner signer, CancellationToken cancellationToken) where TResponse : RestResponse, new()
    {
        return SendAsync<TResponse>(request, requestMarshaller, responseMarshaller, signer, null, cancellationToken);
    }

    public async Task<TResponse> SendAsync<TResponse>(
        RestRequest request,
        IRestRequestMarshaller requestMarshaller,
        IRestResponseMarshaller responseMarshaller, IRestRequestSigner signer,
        TimeSpan? requestTimeout,
        CancellationToken cancellationToken) where TResponse : RestResponse, new()
    {
        Check.IsNotNull(request, nameof(request));
        Check.IsNotNull(requestMarshaller, nameof(requestMarshaller));
        Check.IsNotNull(responseMarshaller, nameof(responseMarshaller));

        // With no signer given, one is picked from the pipeline and Options.Authorization.
        signer = signer ?? _restRequestSignerFactory.SelectSigner(_pipeline, Options.Authorization);


        TResponse response;

        // The scope and context are disposed when the call ends, so the per-call contexts never
        // outlive one request.
        using (var scope = _serviceScopeFactory.CreateScope())
        {
            using (var context = new RestClientContext(_pipeline,
                       scope.ServiceProvider.GetRequiredService<IRuntimeContext>(),
                       scope.ServiceProvider.GetRequiredService<IRestRequestContext>(),
                       scope.ServiceProvider.GetRequiredService<IRestResponseContext>(),
                       scope.ServiceProvider))
            {
                context.RequestContext.Marshaller = requestMarshaller;
                context.RequestContext.Request = request;
                context.RequestContext.Signer = signer;
                context.RequestContext.Timeout = requestTimeout;

                context.ResponseContext.Marshaller = responseMarshaller;
                // ResponseType tells the response marshaller which type to create and
                // ReflectedInfoHandler which client method to match.
                context.ResponseContext.ResponseType = typeof(TResponse);

                await _pipeline.SendAsync(context, cancellationToken).ConfigureAwait(false);

                // Casting through object lets the stored value be converted to the generic
                // TResponse; a stored object of another type throws InvalidCastException.
                response = (TResponse)(object)context.ResponseContext.Response;
                return response;
            }
        }
    }

    public void Dispose()
    {
        // Only the pipeline is disposed; the scope factory and signer selector are left alone.
        _pipeline.Dispose();
    }
}
