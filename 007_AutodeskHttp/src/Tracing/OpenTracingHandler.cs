/*
 * Runs ahead of the remaining handlers. It checks that the request, its URI and a non-blank
 * request name exist, opens a client span around the call to the next handler, and records the
 * outcome on the span afterwards.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.OpenTracing;
using Autodesk.Http.Pipeline;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Tracing;

/// <summary>
/// A pipeline handler that wraps each request in an active client tracing span, tagging it with the
/// request method, url, path, pipeline name and the response status.
/// </summary>
public class OpenTracingHandler : RestClientPipelineDelegatingHandler
{
    private readonly IOpenClientTracer _tracer;

    public OpenTracingHandler(IOpenClientTracer tracer)
    {
        Check.IsNotNull(tracer, nameof(tracer));
        _tracer = tracer;
    }

    public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
    {
        Check.IsNotNull(context, nameof(context));
        Check.IsNotNull(context.RequestContext, nameof(context.RequestContext));
        Check.IsNotNull(context.Pipeline, nameof(context.Pipeline));
        Check.IsNotNull(context.RequestContext.HttpRequest, nameof(context.RequestContext.HttpRequest));

        var request = context.RequestContext.HttpRequest;
        var requestName = context.RequestContext.RequestName;
        Check.IsNotNullOrWhitespace(requestName, nameof(requestName));

        Check.IsNotNull(request.RequestUri, nameof(request.RequestUri));
        var fullUrl = request.RequestUri.ToString();
        var path = request.RequestUri.AbsolutePath;
        // The method is upper-cased for the span name, so a GET request named GetItem gives 'GET
        // GetItem'.
        var method = request.Method.Method.ToUpperInvariant();

        // The request headers go to the tracer along with the span name. The span is disposed when
        // the method returns, after the finally block has tagged the status.
        using var tracingScope = _tracer.CreateActiveClientSpan($"{method} {requestName}", context.RequestContext.HttpRequest.Headers);
        try
        {
            tracingScope.TagWith(Tags.HttpMethod, method);
            tracingScope.TagWith(Tags.HttpUrl, fullUrl);
            tracingScope.TagWith(Tags.HttpPath, path);
            tracingScope.TagWith(OpenTracingConstants.TagPipelineName, context.Pipeline.Options?.Name);

            // Exceptions from later handlers pass through the filter below, which tags the span.
            // They are swallowed when IgnoreAndTag returns true and propagate otherwise.
            await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
        }
        catch (System.Exception ex) when (tracingScope.IgnoreAndTag(ex))
        {
        }
        finally
        {
            // The status is tagged even after an exception if a response was set, and any non-2xx
            // status marks the span as an error.
            if (context.ResponseContext?.HttpResponse != null)
            {
                tracingScope.TagWith(Tags.HttpStatus, (int)context.ResponseContext.HttpResponse.StatusCode);
                if (!context.ResponseContext.HttpResponse.IsSuccessStatusCode)
                {
                    tracingScope.TagAsError();
                }
            }
        }
    }
}
