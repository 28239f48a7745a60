// Stands in for the OpenTracing API package (not served): the tracer, span builder, scope, span and
// span context members the tracing wrappers call.
namespace OpenTracing
{
    public interface ITracer
    {
        ISpan? ActiveSpan { get; }

        ISpanBuilder BuildSpan(string operationName);

        void Inject<TCarrier>(ISpanContext spanContext, Propagation.IFormat<TCarrier> format, TCarrier carrier);

        ISpanContext? Extract<TCarrier>(Propagation.IFormat<TCarrier> format, TCarrier carrier);
    }

    public interface ISpanBuilder
    {
        ISpanBuilder AsChildOf(ISpanContext? parent);

        ISpanBuilder AddReference(string referenceType, ISpanContext? referencedContext);

        ISpanBuilder IgnoreActiveSpan();

        ISpanBuilder WithTag(Tag.StringTag tag, string value);

        /// <summary>Starts the span and makes it the active one; disposing the scope finishes it.</summary>
        IScope StartActive();
    }

    public interface IScope : IDisposable
    {
        ISpan Span { get; }
    }

    public interface ISpan
    {
        ISpanContext Context { get; }

        ISpan SetTag(string key, string value);

        ISpan SetTag(string key, double value);

        ISpan SetTag(Tag.StringTag tag, string value);

        ISpan SetTag(Tag.IntTag tag, int value);

        ISpan SetTag(Tag.BooleanTag tag, bool value);
    }

    public interface ISpanContext
    {
        string TraceId { get; }

        string SpanId { get; }
    }
}
