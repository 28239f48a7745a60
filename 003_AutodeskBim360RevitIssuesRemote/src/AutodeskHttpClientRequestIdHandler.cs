/*
 * Stamps every outgoing HTTP call made through this pipeline with a request ID header and records
 * that ID in a trace log. The injected formatter supplies the ID value for each call. The header
 * is added before the base pipeline step runs, so later handlers and the sent request both carry
 * it.
 */
using Autodesk.Http.Pipeline;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote;

public class AutodeskHttpClientRequestIdHandler : RestClientPipelineDelegatingHandler
{
    private readonly IRequestIdHeaderFormatter _requestIdHeaderFormatter;

    private readonly ILogger<AutodeskHttpClientRequestIdHandler> _logger;


    /// <summary>
    /// Initializes a new instance of the <see cref="AutodeskHttpClientRequestIdHandler"/> class.
    /// </summary>
    /// <param name="requestIdHeaderFormatter">Request ID header formatter.</param>
    /// <param name="logger">Logger.</param>
    /// <exception cref="System.ArgumentNullException">
    /// <paramref name="requestIdHeaderFormatter"/> is <see langword="null" />.
    /// </exception>
    public AutodeskHttpClientRequestIdHandler(
        IRequestIdHeaderFormatter requestIdHeaderFormatter, ILogger<AutodeskHttpClientRequestIdHandler> logger
    ) {
        Check.IsNotNull(requestIdHeaderFormatter, nameof(requestIdHeaderFormatter));
        Check.IsNotNull(logger, nameof(logger));
        _requestIdHeaderFormatter = requestIdHeaderFormatter;
        _logger = logger;
    }

    /// <inheritdoc/>
    public override Task PreInvokeAsync(Http.IRestClientContext context, CancellationToken cancellationToken) {
        Check.IsNotNull(context, nameof(context));

        // A fresh value is asked for on every call, so each request gets whatever the formatter
        // returns at that moment.
        var requestId = _requestIdHeaderFormatter.GetRequestIdValue();

        context.RequestContext.HttpRequest.Headers.Add(RequestIdHeaderFormatter.RequestIdName, requestId);
        // The request name and ID are logged together so a trace entry can be matched to the
        // server-side request.
        _logger.LogTrace(LogId.HttpRequestId, "Sending HTTP call {RequestName} with request ID {RequestID}", context.RequestContext.RequestName, requestId);

        // Base is called only after the header is set, so the rest of the pipeline sees the ID.
        return base.PreInvokeAsync(context, cancellationToken);
    }
}
