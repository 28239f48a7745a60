/*
 * Adapts an OpenTracing scope to the wrapper interface. Tagging and ids delegate to an
 * OpenTracingSpan built over the scope's span, while disposal closes the underlying scope.
 */
namespace Autodesk.Extensions.OpenTracing.Internals;

internal sealed class OpenTracingScope : IOpenTracingScope
{
    /// <summary>
    /// Created once from the scope's span, so Span always returns the same wrapper.
    /// </summary>
    private readonly OpenTracingSpan _implementation;

    internal OpenTracingScope(global::OpenTracing.IScope openScope)
    {
        Check.IsNotNull(openScope, nameof(openScope));

        InternalOpenTracingScope = openScope;

        _implementation = new OpenTracingSpan(InternalOpenTracingScope.Span);
    }

    internal global::OpenTracing.IScope InternalOpenTracingScope { get; }

    internal global::OpenTracing.ISpan InternalOpenTracingSpan => _implementation.InternalOpenTracingSpan;

    /// <summary>
    /// Callbacks receive this inner span wrapper, not the scope itself.
    /// </summary>
    public IOpenTracingSpan Span => _implementation;

    public void Dispose()
    {
        // Disposing the OpenTracing scope deactivates it and, for scopes started with
        // StartActive(), finishes the span.
        InternalOpenTracingScope.Dispose();
    }

    #region IOpenTracingSpan Implementation

    /// <summary>
    /// Each tagging method delegates and then returns the scope itself, so chained calls stay on
    /// the scope rather than switching to the inner span wrapper.
    /// </summary>
    public IOpenTracingSpan TagWith(OpenStringTag key, Guid? value)
    {
        _implementation.TagWith(key, value);

        return this;
    }

    public IOpenTracingSpan TagWith(OpenStringTag key, string? value)
    {
        _implementation.TagWith(key, value);

        return this;
    }

    public IOpenTracingSpan TagWith(OpenIntTag key, int? nullable)
    {
        _implementation.TagWith(key, nullable);

        return this;
    }

    public IOpenTracingSpan TagWith(OpenBooleanTag key, bool? nullable)
    {
        _implementation.TagWith(key, nullable);

        return this;
    }

    public IOpenTracingSpan TagWith(OpenDoubleTag key, double? nullable)
    {
        _implementation.TagWith(key, nullable);

        return this;
    }

    public IOpenTracingSpan TagAsError()
    {
        _implementation.TagAsError();

        return this;
    }

    public string? SpanId => _implementation.SpanId;

    public string? TraceId => _implementation.TraceId;

    #endregion
}
