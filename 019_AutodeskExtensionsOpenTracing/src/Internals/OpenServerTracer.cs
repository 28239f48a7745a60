/*
 * Starts server spans for incoming requests as children of the caller's context, extracted from
 * the request headers, and ignores any span already active locally.
 */
using global::OpenTracing.Propagation;
using Microsoft.Extensions.Primitives;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal class OpenServerTracer : OpenTracerBase, IOpenServerTracer
{
    public OpenServerTracer(IServiceProvider provider) : base(provider)
    {
    }

    public IOpenTracingScope CreateActiveServerSpan(string operationName, IDictionary<string, StringValues> headers)
    {
        // Collapses each header to its first non-null value and drops headers that have none. For
        // example, a header with values [null, "a", "b"] becomes "a". Keys stay unique because
        // they come from a dictionary.
        Dictionary<string, string> carrier = headers
            .Select(x => new KeyValuePair<string, string>(x.Key, x.Value.FirstOrDefault(val => val != null)!))
            .Where(x => x.Value != null)
            .ToDictionary(x => x.Key, x => x.Value);

        return CreateActiveServerSpan(operationName, carrier);
    }

    public IOpenTracingScope CreateActiveServerSpan(string operationName, IDictionary<string, string> carrier)
    {
        var spanContext = Tracer.Extract(BuiltinFormats.HttpHeaders, new TextMapExtractAdapter(carrier));

        return Tracer.BuildSpan(operationName)
            .WithTag(global::OpenTracing.Tag.Tags.SpanKind, "server")
            .IgnoreActiveSpan()
            .AsChildOf(spanContext)
            .StartActive()
            .WrapScope();
    }
}
