/*
 * Starts active server spans for incoming requests, continuing the caller's trace from its headers.
 */
using Microsoft.Extensions.Primitives;

namespace Autodesk.Extensions.OpenTracing;

public interface IOpenServerTracer
{
    IOpenTracingScope CreateActiveServerSpan(string operationName, IDictionary<string, StringValues> headers);

    IOpenTracingScope CreateActiveServerSpan(string operationName, IDictionary<string, string> carrier);
}
