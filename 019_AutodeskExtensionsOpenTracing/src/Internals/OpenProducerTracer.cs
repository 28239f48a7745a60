/*
 * Starts a producer span for an outgoing message and writes its context into the message carrier
 * in HTTP header format.
 */
using global::OpenTracing.Propagation;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal class OpenProducerTracer : OpenTracerBase, IOpenProducerTracer
{
    public OpenProducerTracer(IServiceProvider provider) : base(provider)
    {
    }

    public IOpenTracingScope CreateActiveProducerSpan(string operationName, IDictionary<string, string> carrier)
    {
        IOpenTracingScope newScope = Tracer.BuildSpan(operationName)
            .WithTag(global::OpenTracing.Tag.Tags.SpanKind, "producer")
            .StartActive()
            .WrapScope();

        // After StartActive the new producer span is the active one, so consumers following from
        // the carrier link to it.
        if (Tracer.ActiveSpan != null)
        {
            Tracer.Inject(
                Tracer.ActiveSpan.Context,
                BuiltinFormats.HttpHeaders,
                new TextMapInjectAdapter(carrier)
            );
        }

        return newScope;
    }
}
