/*
 * Starts active producer spans for outgoing messages and writes their context into the carrier.
 */
namespace Autodesk.Extensions.OpenTracing;

public interface IOpenProducerTracer
{
    IOpenTracingScope CreateActiveProducerSpan(string operationName, IDictionary<string, string> carrier);
}
