/*
 * Starts active client-kind spans for outgoing calls. When given a carrier or request headers, it
 * writes the new span's context into them in HTTP header format so the callee can continue the
 * trace.
 */
using System.Net.Http.Headers;
using global::OpenTracing;
using global::OpenTracing.Propagation;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal class OpenClientTracer : OpenTracerBase, IOpenClientTracer
{
    public OpenClientTracer(IServiceProvider provider) : base(provider)
    {
    }

    public IOpenTracingScope CreateActiveClientSpan(string operationName)
    {
        return Tracer.BuildSpan(operationName)
            .WithTag(global::OpenTracing.Tag.Tags.SpanKind, "client")
            .StartActive()
            .WrapScope();
    }

    public IOpenTracingScope CreateActiveClientSpan(string operationName, IDictionary<string, string> carrier)
    {
        IOpenTracingScope tracingScope = CreateActiveClientSpan(operationName);
        // Injection runs after the span starts, so the carrier gets the new client span's context
        // rather than its parent's.
        InjectActiveSpan(carrier);
        return tracingScope;
    }

    public IOpenTracingScope CreateActiveClientSpan(string operationName, HttpRequestHeaders headers)
    {
        IOpenTracingScope tracingScope = CreateActiveClientSpan(operationName);
        InjectActiveSpan(headers);
        return tracingScope;
    }

    private bool InjectActiveSpan(IDictionary<string, string> carrier)
    {
        Check.IsNotNull(carrier, nameof(carrier));

        // Returns false and leaves the carrier untouched when no span is active.
        if (Tracer.ActiveSpan != null)
        {
            Tracer.Inject(
                Tracer.ActiveSpan.Context,
                BuiltinFormats.HttpHeaders,
                new TextMapInjectAdapter(carrier)
            );
            return true;
        }

        return false;
    }

    private void InjectActiveSpan(HttpRequestHeaders headers)
    {
        Check.IsNotNull(headers, nameof(headers));

        // HttpRequestHeaders is not a string dictionary, so the context is injected into a
        // temporary dictionary and copied across header by header. Nothing is added when no span
        // is active.
        var dict = new Dictionary<string, string>();

        if (InjectActiveSpan(dict))
        {
            foreach (var kvp in dict)
            {
                headers.Add(kvp.Key, kvp.Value);
            }
        }
    }
}
