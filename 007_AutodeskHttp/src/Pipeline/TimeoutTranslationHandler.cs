using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Turns a cancellation that the caller did not ask for (the HTTP timeout firing) into a <see cref="TimeoutException"/>.
    /// </summary>
    public class TimeoutTranslationHandler : RestClientPipelineDelegatingHandler
    {
        public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            try
            {
                await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex) when (!cancellationToken.IsCancellationRequested)
            {
                throw new TimeoutException($"Request {context.RequestContext?.RequestName} timed out", ex);
            }
        }
    }
}
