using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Default header signing handler
    /// </summary>
    public class RequestHeaderSigningHandler : RestClientPipelineDelegatingHandler
    {

        /// <summary>
        /// Provides an opportunity for the handler to update the httpRequest in the context
        /// prior to making the downstream invocation
        /// </summary>
        public override async Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {

            if (context.RequestContext.Signer != null)
            {
                //see if the use of this signer is disabled
                var signingEnabled = context.RequestContext.Request.GetPropertyValue<bool>(RestRequestPropertyConstants.RequestHeaderSigningControlPropertyName);
                if (!signingEnabled.HasValue || signingEnabled.Value)
                {
                    // Make sure the signer is applied after the entity has serialized the outgoing request
                    var token = await context.RequestContext.Signer.SignAsHeader(context, cancellationToken).ConfigureAwait(false);

                    if (token.HasValue)
                    {
                        context.RequestContext.HttpRequest.Headers.Authorization = token.Value;
                    }
                }
            }
        }

    }
}
