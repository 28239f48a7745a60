/*
 * An active span: tags go to its span, and disposing it ends the span.
 */
namespace Autodesk.Extensions.OpenTracing;

public interface IOpenTracingScope : IOpenTracingSpan, IDisposable
{
    IOpenTracingSpan Span { get; }
}
