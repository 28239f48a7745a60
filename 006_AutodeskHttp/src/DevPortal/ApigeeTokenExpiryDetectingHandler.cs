using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.OAuth;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.DevPortal
    {
    public class ApigeeTokenExpiryDetectingHandler : RestClientPipelineDelegatingHandler
        {
        public override async Task PostInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
            {
            if (context?.ResponseContext?.HttpResponse?.StatusCode == HttpStatusCode.Unauthorized)
                {
                if (context.ResponseContext.HttpResponse?.Content != null)
                    {
                    var result = await context.ResponseContext.HttpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (result.Contains("\"AUTH-006\""))
                        {
                        // The error code "AUTH-006" means the access token used for this request
                        // has been deleted or revoked; the resolution is to get a new access token.
                        
                        context.RequestContext.Signer?.InvalidateSigning(context);
                        throw new OAuthTokenInvalidException(context.ResponseContext.HttpResponse, "AUTH-006");
                        }
                    }
                }
            await base.PostInvokeAsync(context, cancellationToken).ConfigureAwait(false);
            }
        }
    }
