using Autodesk.Extensions;
using System;
using System.Threading.Tasks;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;
using System.Threading;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// Fluent Extendable Rest Client Implementation
    /// </summary>
    public class ExtendableFluentRestClient : IExtendableFluentRestClient
    {
        private readonly IRestClientPipeline pipeline;
        private readonly IJsonSerializationSettingsProvider _jsonSerializationSettingsProvider;
        private readonly IServiceScopeFactory serviceScopeFactory;

        /// <summary>
        /// Constructor for ExtendableFluentRestClient
        /// </summary>
        public ExtendableFluentRestClient(IJsonSerializationSettingsProvider jsonSerializationSettingsProvider, IServiceScopeFactory serviceScopeFactory, IRestClientPipeline pipeline)
        {
            Check.IsNotNull(jsonSerializationSettingsProvider, nameof(jsonSerializationSettingsProvider));
            Check.IsNotNull(serviceScopeFactory, nameof(serviceScopeFactory));
            Check.IsNotNull(pipeline, nameof(pipeline));

            this._jsonSerializationSettingsProvider = jsonSerializationSettingsProvider;
            this.serviceScopeFactory = serviceScopeFactory;
            this.pipeline = pipeline;
        }

        /// <summary>
        /// generic SendAsync function where user can specify request, response, exception, and content marshaller in-flight
        /// </summary>
        /// <param name="request">the http request shape containing the endpoint, message body, query parameters, and so on</param>
        /// <param name="signer">a signer that holds the credentials fed initially by the user from the environment, and extended during the call to hold copies of tokens.
        /// The signer holds logic for refreshing these tokens over the request lifetime of this factory
        /// </param>
        /// <param name="requestMarshaller">a marshaller that marshals values of type T1 to a HttpRequestMessage</param>
        /// <param name="responseMarshaller">a marshaller that processes a response, or throws an exception</param>
        /// <param name="cancellationToken">would be useful for streams</param>
        /// <param name="requestTimeout">the timeout for the underlying request</param>
        /// <returns></returns>
        public async Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestSigner signer, IRestRequestMarshaller requestMarshaller, IRestResponseMarshaller responseMarshaller, CancellationToken cancellationToken, TimeSpan? requestTimeout)
            where TResponse : RestResponse, new()
        {
            using (var scope = serviceScopeFactory.CreateScope())
            using (var context = new RestClientContext(pipeline, scope.ServiceProvider.GetRequiredService<IRuntimeContext>(), scope.ServiceProvider.GetRequiredService<IRestRequestContext>(), scope.ServiceProvider.GetRequiredService<IRestResponseContext>(), scope.ServiceProvider))
            {
                context.RequestContext.Marshaller = requestMarshaller;
                context.RequestContext.Request = request;
                context.RequestContext.Signer = signer ?? this.GetSigner();
                context.RequestContext.Timeout = requestTimeout;
                context.ResponseContext.Marshaller = responseMarshaller;
                context.ResponseContext.ResponseType = typeof(TResponse);

                await pipeline.SendAsync(context, cancellationToken).ConfigureAwait(false);
                return (TResponse)context.ResponseContext.Response;
            }
        }

        /// <summary>
        /// Constructs a fluent http request builder
        /// </summary>
        /// <param name="requestName">defines a potentially-human-readable name for the request; also used for grouping in request-response pipeline monitoring tools</param>
        /// <returns>an http request builder shape</returns>
        public ISelectMethod BuildRequest(string requestName)
        {
            return new RequestBuilder(this, _jsonSerializationSettingsProvider, requestName);
        }

        /// <summary>
        /// overrideable method to customize the signer in the request flow
        /// </summary>
        /// <returns></returns>
        public virtual IRestRequestSigner GetSigner()
        {
            return null;
        }

        // IDisposable.Dispose()
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// disposes of the rest client
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                pipeline.Dispose();
            }
        }
    }
}
