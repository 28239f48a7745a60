/*
 * Sends requests built through the fluent API by running them through this client's pipeline. Each
 * SendAsync call makes a signer from Options, opens a new DI scope and resolves an
 * IRestClientContext from it. It then loads the context with the options, the request with its
 * marshaller and signer, and the response marshaller and expected type. After awaiting the
 * pipeline it casts whatever the pipeline left in ResponseContext.Response. BuildRequest hands
 * this client and the serialization settings provider to a RequestBuilder.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.Fluent.Implementation
{
    public sealed class FluentRestServiceClient : IFluentRestServiceClient
    {
        private readonly IRestRequestSignerFactory restRequestSignerFactory;
        private readonly IRestClientPipeline pipeline;
        private readonly ISerializationSettingsProvider serializationSettingsProvider;
        private readonly IServiceScopeFactory serviceScopeFactory;

        public FluentRestServiceClient(ISerializationSettingsProvider serializationSettingsProvider, IRestRequestSignerFactory restRequestSignerFactory, IServiceScopeFactory serviceScopeFactory, RestClientOptions options, IRestClientPipeline pipeline)
        {
            this.restRequestSignerFactory = restRequestSignerFactory;
            this.serializationSettingsProvider = serializationSettingsProvider;
            this.serviceScopeFactory = serviceScopeFactory;
            Options = options;
            this.pipeline = pipeline;
        }

        public RestClientOptions Options { get; }

        public async Task<TResponse> SendAsync<TResponse>(RestRequest request, IMarshaller<RestRequest, HttpRequestMessage> requestMarshaller, IMarshaller<HttpResponseMessage, RestResponse> responseMarshaller, CancellationToken cancellationToken = default)
            where TResponse : RestResponse, new()
        {
            // A new signer is created for every call, built from this client's Options.
            var signer = restRequestSignerFactory.CreateSigner(Options);
            // The scope gives each call its own scoped context objects. Both the scope and the
            // context are disposed when the method returns, after the pipeline has finished.
            using var scope = serviceScopeFactory.CreateScope();
            using var context = scope.ServiceProvider.GetRequiredService<IRestClientContext>();
            context.Options = Options;
            context.RequestContext.Marshaller = requestMarshaller;
            context.RequestContext.Request = request;
            context.RequestContext.Signer = signer;
            context.ResponseContext.Marshaller = responseMarshaller;
            context.ResponseContext.ResponseType = typeof(TResponse);
            await pipeline.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
            // If the pipeline left Response null, the method returns null. If Response holds some
            // other RestResponse type, the cast throws InvalidCastException.
            return (TResponse)context.ResponseContext.Response;
        }

        public ISelectMethod BuildRequest()
        {
            return new RequestBuilder(this, serializationSettingsProvider);
        }

        public void Dispose()
        {
            // Only the pipeline is disposed, because this client was given its pipeline by the
            // factory and owns it.
            pipeline.Dispose();
        }
    }
}
