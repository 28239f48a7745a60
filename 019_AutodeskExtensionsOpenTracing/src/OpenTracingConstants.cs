/*
 * Keys under which Exception.Data records the span and trace that first saw a failure.
 */
namespace Autodesk.Extensions.OpenTracing;

public static class OpenTracingConstants
{
    public static readonly string ExceptionFailingSpan = "OpenTracingSpanId";
    public static readonly string ExceptionFailingTrace = "OpenTracingTraceId";
}
