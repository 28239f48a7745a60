using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Handles the HttpResponseMessage received from the service after a REST request
    /// </summary>
    public class ResponseMarshallingHandler : RestClientPipelineDelegatingHandler
    {
        /// <summary>
        /// Provides an opportunity for the handler to update the 200 range httpResponse in the context
        /// after the downstream invocation
        /// </summary>
        public override async Task PostInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // marshal the response
            context.ResponseContext.Response = await context.ResponseContext.Marshaller.MarshalAsync(context, context.ResponseContext.HttpResponse, cancellationToken).ConfigureAwait(false);

            // it is expected that the response has been processed - cleanup the downstream http objects to optimize resources within the pipeline
            if (context.ResponseContext.Response.IsBuffered)
            {
                context.ResponseContext.HttpResponse.Dispose();
            }
        }
    }
}
