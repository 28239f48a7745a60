using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Handler that resolves the name of the input request
    /// </summary>
    public class RequestInfoHandler : RestClientPipelineDelegatingHandler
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
            Check.IsNotNull(context.RequestContext.Request, nameof(context.RequestContext.Request));

            // get the request name
            context.RequestContext.RequestName = await context.RequestContext.Marshaller.GetRequestName(context, context.RequestContext.Request, cancellationToken).ConfigureAwait(false);
            context.RequestContext.RequestName ??= context.RequestContext.Request.GetType().Name;

            // next handler
            await base.PreInvokeAsync(context, cancellationToken).ConfigureAwait(false);
        }
    }
}
