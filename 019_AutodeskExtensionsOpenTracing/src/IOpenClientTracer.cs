/*
 * Starts active client spans for outgoing calls, optionally writing their context into a carrier or
 * the request headers.
 */
using System.Net.Http.Headers;

namespace Autodesk.Extensions.OpenTracing;

public interface IOpenClientTracer
{
    IOpenTracingScope CreateActiveClientSpan(string operationName);

    IOpenTracingScope CreateActiveClientSpan(string operationName, IDictionary<string, string> carrier);

    IOpenTracingScope CreateActiveClientSpan(string operationName, HttpRequestHeaders headers);
}
