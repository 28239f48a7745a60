/*
 * Starts active spans for in-process work.
 */
namespace Autodesk.Extensions.OpenTracing;

public interface IOpenInternalTracer
{
    IOpenTracingScope CreateActiveInternalSpan(string operationName);

    IOpenTracingSpan? GetActiveSpan();
}
