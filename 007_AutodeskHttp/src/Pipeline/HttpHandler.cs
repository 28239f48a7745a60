using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// The terminating pipeline handler which, when the prerequisite handlers in the pipeline have set
    /// the required data, actually executes the operation against the remote source
    /// </summary>
    public class HttpHandler : RestClientPipelineTerminatingHandler
    {
        public static readonly TimeSpan DEFAULT_HTTP_TIMEOUT = TimeSpan.FromSeconds(30);

        private readonly IHttpClientManagerFactory httpClientManagerFactory;
        private readonly HttpClientOptions options;

        /// <summary>
        /// Constructor
        /// </summary>
        public HttpHandler(HttpClientOptions options, IHttpClientManagerFactory httpClientManagerFactory)
        {
            Check.IsNotNull(options, nameof(options));
            Check.IsNotNull(httpClientManagerFactory, nameof(httpClientManagerFactory));
            
            this.httpClientManagerFactory = httpClientManagerFactory;
            this.options = options;
        }

        /// <summary>
        /// Performs the Http Call
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {   
            var request = context.RequestContext;
            var requestMessage = request.HttpRequest;

            var httpClientManager = httpClientManagerFactory.GetHttpClientManager(requestMessage.RequestUri, options);

            System.Net.Http.HttpResponseMessage httpResponseMessage;

            //The request content type should be determined by now so we don't ned to try/catch this process
            using (var linkedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                linkedCancellationTokenSource.CancelAfter(request.Timeout ?? options.Timeout ?? DEFAULT_HTTP_TIMEOUT);
                httpResponseMessage = await httpClientManager.SendAsync(requestMessage, linkedCancellationTokenSource.Token).ConfigureAwait(false);
            }

            var response = context.ResponseContext;
            response.HttpResponse = httpResponseMessage;
        }
    }
}
