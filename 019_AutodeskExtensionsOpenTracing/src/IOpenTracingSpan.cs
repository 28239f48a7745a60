/*
 * A span that callers tag without referencing OpenTracing types; each method returns the span for
 * chaining.
 */
namespace Autodesk.Extensions.OpenTracing;

public interface IOpenTracingSpan
{
    IOpenTracingSpan TagWith(OpenStringTag key, Guid? value);

    IOpenTracingSpan TagWith(OpenStringTag key, string? value);

    IOpenTracingSpan TagWith(OpenIntTag key, int? nullable);

    IOpenTracingSpan TagWith(OpenBooleanTag key, bool? nullable);

    IOpenTracingSpan TagWith(OpenDoubleTag key, double? nullable);

    IOpenTracingSpan TagAsError();

    string? SpanId { get; }

    string? TraceId { get; }
}
