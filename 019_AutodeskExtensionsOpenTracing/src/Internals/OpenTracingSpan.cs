/*
 * Wraps an OpenTracing span and writes tags only for meaningful values. Null values, null or empty
 * strings and Guid.Empty are skipped, so optional data never produces empty tags. Every method
 * returns the same wrapper for chaining.
 */
using global::OpenTracing.Tag;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal sealed class OpenTracingSpan : IOpenTracingSpan
{
    internal OpenTracingSpan(global::OpenTracing.ISpan openSpan)
    {
        Check.IsNotNull(openSpan, nameof(openSpan));

        InternalOpenTracingSpan = openSpan;
    }

    internal global::OpenTracing.ISpan InternalOpenTracingSpan { get; }

    public IOpenTracingSpan TagWith(OpenStringTag key, Guid? value)
    {
        Check.IsNotNull(key, nameof(key));

        // For example, Guid.Empty writes nothing, and any other Guid is written in the default
        // hyphenated format.
        if (value.HasValue && value.Value != Guid.Empty)
        {
            InternalOpenTracingSpan.SetTag(key.OpenTag, value.Value.ToString());
        }

        return this;
    }

    public IOpenTracingSpan TagWith(OpenStringTag key, string? value)
    {
        Check.IsNotNull(key, nameof(key));

        if (!string.IsNullOrEmpty(value))
        {
            InternalOpenTracingSpan.SetTag(key.OpenTag, value);
        }

        return this;
    }

    public IOpenTracingSpan TagWith(OpenIntTag key, int? nullable)
    {
        Check.IsNotNull(key, nameof(key));

        if (nullable.HasValue)
        {
            InternalOpenTracingSpan.SetTag(key.OpenTag, nullable.Value);
        }

        return this;
    }

    public IOpenTracingSpan TagWith(OpenBooleanTag key, bool? nullable)
    {
        Check.IsNotNull(key, nameof(key));

        if (nullable.HasValue)
        {
            InternalOpenTracingSpan.SetTag(key.OpenTag, nullable.Value);
        }

        return this;
    }

    public IOpenTracingSpan TagWith(OpenDoubleTag key, double? nullable)
    {
        Check.IsNotNull(key, nameof(key));

        if (nullable.HasValue)
        {
            // Uses the string-key SetTag overload because OpenDoubleTag keeps only its key.
            InternalOpenTracingSpan.SetTag(key.Key, nullable.Value);
        }

        return this;
    }

    public IOpenTracingSpan TagAsError()
    {
        // Sets the standard OpenTracing error key with the string "true" as its value.
        InternalOpenTracingSpan.SetTag(global::OpenTracing.Tag.Tags.Error.Key, "true");

        return this;
    }

    /// <summary>
    /// Read from the span context on each access; the ids are whatever strings the tracer
    /// implementation produces.
    /// </summary>
    public string? SpanId => InternalOpenTracingSpan.Context.SpanId;

    public string? TraceId => InternalOpenTracingSpan.Context.TraceId;
}
