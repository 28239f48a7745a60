using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    ///     Message handler responsible for adding proper request headers before
    ///     invoking call out to external server.
    /// </summary>
    public class RequestIdHeaderMessageHandler: DelegatingHandler
    {
        private readonly IRequestIdHeaderFormatter _headerFormatter;
        private readonly ILogger<RequestIdHeaderMessageHandler> _logger;

        /// <summary>
        ///     Initializes the <see cref="RequestIdHeaderMessageHandler"/> class
        /// </summary>
        /// <param name="revitVersion">Current Executing Revit Version</param>
        /// <param name="headerFormatter">Header formatter used to get correct Request ID</param>
        /// <param name="logger">Logger responsible for logging message</param>
        public RequestIdHeaderMessageHandler(string revitVersion,
            IRequestIdHeaderFormatter headerFormatter,
            ILogger<RequestIdHeaderMessageHandler> logger)
        {
            Check.IsNotNullOrWhitespace(revitVersion, nameof(revitVersion));
            Check.IsNotNull(headerFormatter, nameof(headerFormatter));
            Check.IsNotNull(logger, nameof(logger));
            
            _headerFormatter = headerFormatter;
            _logger = logger;
        }

        /// <inheritdoc cref="DelegatingHandler.SendAsync" />
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Check.IsNotNull(request, nameof(request));

            var headerValue = _headerFormatter.GetRequestIdValue();

            request.Headers.Add(RequestIdHeaderFormatter.RequestIdName, headerValue);
            _logger.LogTrace(LogId.HttpRequestId, "Sending HTTP call {RequestUri} with request ID {RequestID}", request.RequestUri?.AbsolutePath, headerValue);

            return base.SendAsync(request, cancellationToken);
        }
    }
}
