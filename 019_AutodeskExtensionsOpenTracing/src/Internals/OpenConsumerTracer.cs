/*
 * Starts a consumer span for a received message, linked to the producer context read from the
 * carrier by a follows-from reference rather than as its child.
 */
using global::OpenTracing.Propagation;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal class OpenConsumerTracer : OpenTracerBase, IOpenConsumerTracer
{
    public OpenConsumerTracer(IServiceProvider provider) : base(provider)
    {
    }

    public IOpenTracingScope CreateActiveConsumerSpan(string operationName, IDictionary<string, string> carrier)
    {
        var spanContext = Tracer.Extract(BuiltinFormats.HttpHeaders, new TextMapExtractAdapter(carrier));

        // IgnoreActiveSpan keeps any span active on the receiving side from becoming a parent.
        return Tracer.BuildSpan(operationName)
            .WithTag(global::OpenTracing.Tag.Tags.SpanKind, "consumer")
            .IgnoreActiveSpan()
            .AddReference("follows_from", spanContext)
            .StartActive()
            .WrapScope();
    }
}
