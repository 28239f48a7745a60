/*
 * Starts plain active spans for in-process work and exposes the currently active span.
 */
using global::OpenTracing;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal class OpenInternalTracer : OpenTracerBase, IOpenInternalTracer
{
    public OpenInternalTracer(IServiceProvider provider) : base(provider)
    {
    }

    public IOpenTracingScope CreateActiveInternalSpan(string operationName)
    {
        return Tracer.BuildSpan(operationName)
            .StartActive()
            .WrapScope();
    }

    /// <summary>
    /// Returns null when no span is active; otherwise returns a new wrapper on every call, each
    /// over the same span.
    /// </summary>
    public IOpenTracingSpan? GetActiveSpan()
    {
        ISpan? span = Tracer.ActiveSpan;
        return span is null ? null : span.WrapSpan();
    }
}
