/*
 * Starts active consumer spans for received messages, following from the producer's context.
 */
namespace Autodesk.Extensions.OpenTracing;

public interface IOpenConsumerTracer
{
    IOpenTracingScope CreateActiveConsumerSpan(string operationName, IDictionary<string, string> carrier);
}
