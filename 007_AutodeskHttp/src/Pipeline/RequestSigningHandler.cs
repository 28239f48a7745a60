using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// A <see cref="IRestClientPipelineHandler"/> that signs the client's request before sending.
    /// </summary>
    public class RequestSigningHandler : RestClientPipelineHandlerBase
    {
        /// <inheritdoc/>
        public override async Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            // With no signer, for example when a custom signer is null, the request is sent
            // unsigned rather than failing.
            if (context.RequestContext.Signer != null)
            {
                await context.RequestContext.Signer.SignAsync(context, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
