/*
 * Runs a callback inside a new active internal span, with sync and async, void and value-returning
 * variants. Each variant opens the scope and hands the callback its span for tagging. An exception
 * filter tags any exception that escapes, and the scope is disposed when the callback or its task
 * finishes.
 */
namespace Autodesk.Extensions.OpenTracing;

public static class TracerExtensions
{
    public static void Span(this IOpenInternalTracer tracer, string operationName, Action<IOpenTracingSpan> callFunc)
    {
        Check.IsNotNull(tracer, nameof(tracer));
        Check.IsNotNull(callFunc, nameof(callFunc));

        using IOpenTracingScope tracingScope = tracer.CreateActiveInternalSpan(operationName);
        try
        {
            callFunc(tracingScope.Span);
        }
        catch (Exception e) when (tracingScope.IgnoreAndTag(e))
        {
            throw;
        }
    }

    public static T Span<T>(this IOpenInternalTracer tracer, string operationName,
        Func<IOpenTracingSpan, T> callFunc)
    {
        Check.IsNotNull(tracer, nameof(tracer));
        Check.IsNotNull(callFunc, nameof(callFunc));

        using IOpenTracingScope tracingScope = tracer.CreateActiveInternalSpan(operationName);
        try
        {
            return callFunc(tracingScope.Span);
        }
        catch (Exception e) when (tracingScope.IgnoreAndTag(e))
        {
            throw;
        }
    }

    public static async Task Span(this IOpenInternalTracer tracer, string operationName,
        Func<IOpenTracingSpan, Task> callFunc)
    {
        Check.IsNotNull(tracer, nameof(tracer));
        Check.IsNotNull(callFunc, nameof(callFunc));

        using IOpenTracingScope tracingScope = tracer.CreateActiveInternalSpan(operationName);
        try
        {
            // Awaiting inside the using keeps the span open until the task completes, so the span
            // covers the whole asynchronous work and faults surface here to be tagged.
            // ConfigureAwait(false) avoids resuming on a captured context.
            await callFunc(tracingScope.Span).ConfigureAwait(false);
        }
        catch (Exception e) when (tracingScope.IgnoreAndTag(e))
        {
            throw;
        }
    }

    public static async Task<T> Span<T>(this IOpenInternalTracer tracer, string operationName,
        Func<IOpenTracingSpan, Task<T>> callFunc)
    {
        Check.IsNotNull(tracer, nameof(tracer));
        Check.IsNotNull(callFunc, nameof(callFunc));

        using IOpenTracingScope tracingScope = tracer.CreateActiveInternalSpan(operationName);
        try
        {
            return await callFunc(tracingScope.Span).ConfigureAwait(false);
        }
        catch (Exception e) when (tracingScope.IgnoreAndTag(e))
        {
            throw;
        }
    }
}
