using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Default request marshalling handler. New request marshalling behavior should be provided when the entity type needs more custom processing.
    /// </summary>
    public class RequestMarshallingHandler : RestClientPipelineDelegatingHandler
    {
        /// <summary>
        /// Provides an opportunity for the handler to update the httpRequest in the context
        /// prior to making the downstream invocation
        /// </summary>
        public override async Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // make sure we are in a good state
            Check.IsNotNull(context, nameof(context));
            Check.IsNotNull(context.RequestContext, nameof(context.RequestContext));
            Check.IsNotNull(context.RequestContext.RequestName, nameof(context.RequestContext.RequestName));

            var marshaller = context.RequestContext.Marshaller;

            var request = await marshaller.MarshalAsync(context, context.RequestContext.Request, cancellationToken).ConfigureAwait(false);

            context.RequestContext.HttpRequest?.Dispose(); // clear out any existing request
            context.RequestContext.HttpRequest = request; // will be sent down the pipeline
        }


        /// <summary>
        /// Provides an opportunity for the handler to update the 200 range httpResponse in the context
        /// after the downstream invocation
        /// </summary>
        public override async Task PostInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // make sure we are in a good state
            Check.IsNotNull(context, nameof(context));
            Check.IsNotNull(context.RequestContext, nameof(context.RequestContext));

            // detach the http content from the request after request handling if reuse is specified
            var reusePropertyValue = context.RequestContext.Request?.GetPropertyValue<bool>(RestRequestPropertyConstants.RequestMarshallingHttpContentReusePropertyName);
            if (reusePropertyValue != null && reusePropertyValue.Value)
            {
                context.RequestContext.HttpRequest.Content = null;
            }

            // next handler
            await base.PostInvokeAsync(context, cancellationToken).ConfigureAwait(false);
        }
    }
}
