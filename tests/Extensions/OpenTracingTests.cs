/*
 * Runs an internal span that opens a client span, carries that span's context through request
 * headers into a server span, and then throws. The tracer registered as ITracer reports each
 * finished span to a list. From that list the test checks finish order, parent links and the tags
 * written on failure, and it also checks the ids attached to the exception.
 */
using Autodesk.Extensions.OpenTracing;
using Microsoft.Extensions.DependencyInjection;
using OpenTracing;
using Tracer = OpenTracing.Tracer;

namespace Tests.Extensions;

public class OpenTracingTests
{
    [Fact]
    public async Task SpansNestPropagateAndTagFailures()
    {
        var tracer = new Tracer();
        var finished = new List<Span>();
        tracer.SpanFinished += finished.Add;
        var provider = new ServiceCollection().AddSingleton<ITracer>(tracer).AddOpenTracingExtensions().BuildServiceProvider();
        var internalTracer = provider.GetRequiredService<IOpenInternalTracer>();
        var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/");
        // Captured inside the callback so the assertions after the failure can compare ids.
        IOpenTracingSpan outer = null, client = null, server = null;

        var failure = await Assert.ThrowsAsync<InvalidOperationException>(() => internalTracer.Span("outer", async span =>
        {
            outer = span;
            await Task.Yield();
            // Creating the client span writes its context into request.Headers, which the server
            // span below reads back.
            using (var scope = provider.GetRequiredService<IOpenClientTracer>().CreateActiveClientSpan("GET item", request.Headers))
            {
                client = scope.Span;
            }
            // The server tracer takes a dictionary of StringValues, so the request headers are
            // copied into that shape.
            var headers = request.Headers.ToDictionary(h => h.Key, h => new Microsoft.Extensions.Primitives.StringValues(h.Value.ToArray()));
            using (var scope = provider.GetRequiredService<IOpenServerTracer>().CreateActiveServerSpan("serve", headers))
            {
                server = scope.Span;
            }
            // With both child scopes disposed, the active span is the outer one again.
            Assert.Equal(outer.SpanId, internalTracer.GetActiveSpan()?.SpanId);
            throw new InvalidOperationException("boom");
        }));

        // Once Span returns by throwing, no span is left active.
        Assert.Null(internalTracer.GetActiveSpan());
        Assert.Equal(outer.TraceId, client.TraceId);
        Assert.Equal(outer.TraceId, server.TraceId);
        Assert.Equal(new[] { "GET item", "serve", "outer" }, finished.Select(s => s.OperationName));
        // The server span's parent is the client span, not outer, because its context came from
        // the headers the client span wrote.
        Assert.Equal((outer.SpanId, client.SpanId), (finished[0].ParentSpanId, finished[1].ParentSpanId));
        Assert.Equal((outer.SpanId, outer.TraceId), (failure.Data[OpenTracingConstants.ExceptionFailingSpan], failure.Data[OpenTracingConstants.ExceptionFailingTrace]));
        var tags = finished[2].Tags;
        Assert.Equal(("true", "System.InvalidOperationException", "boom"), (tags["error"], tags["exception.type"], tags["exception.message"]));
        Assert.Contains(nameof(SpansNestPropagateAndTagFailures), (string)tags["exception.stack"]);
    }
}
