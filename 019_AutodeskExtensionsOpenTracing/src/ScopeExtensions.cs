/*
 * Marks scopes as failed from inside exception filters and adapts raw OpenTracing scopes and spans
 * to the wrapper types.
 */
using System.Diagnostics;
using AsyncFriendlyStackTrace;

namespace Autodesk.Extensions.OpenTracing;

public static class ScopeExtensions
{
    /// <summary>
    /// Always returns false, so when used as a catch filter it tags the span while it is still open
    /// and the exception keeps propagating.
    /// </summary>
    public static bool IgnoreAndTag(this IOpenTracingScope scope, Exception e)
    {
        if (scope is null || e is null)
        {
            return false;
        }

        // Only the first scope an exception reaches records its ids and stack trace. Outer scopes
        // find the key already present and add only the error flag, type and message.
        if (!e.Data.Contains(OpenTracingConstants.ExceptionFailingSpan))
        {
            e.Data[OpenTracingConstants.ExceptionFailingSpan] = scope.SpanId;
            e.Data[OpenTracingConstants.ExceptionFailingTrace] = scope.TraceId;

            scope.TagWith(Tags.ExceptionStackTrace, new StackTrace(e).ToAsyncString());
        }

        scope.TagAsError();

        var useException = e;
        // Reports the first inner exception of the flattened aggregate instead. For example,
        // nested aggregates around an InvalidOperationException are tagged with that type.
        if (e is AggregateException ae)
        {
            var flattenedExceptions = ae.Flatten();
            if (flattenedExceptions.InnerException is not null)
            {
                useException = flattenedExceptions.InnerException;
            }
        }

        TagWithExceptionDetails(scope, useException);

        return false;
    }

    private static void TagWithExceptionDetails(this IOpenTracingSpan scope, Exception e)
    {
        scope.TagWith(Tags.ExceptionType, e.GetType().FullName);
        scope.TagWith(Tags.ExceptionMsg, e.Message);
    }

    internal static IOpenTracingScope WrapScope(this global::OpenTracing.IScope scope)
    {
        return new Internals.OpenTracingScope(scope);
    }

    internal static IOpenTracingSpan WrapSpan(this global::OpenTracing.ISpan span)
    {
        return new Internals.OpenTracingSpan(span);
    }
}
