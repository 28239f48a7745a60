// Stands in for an OpenTracing tracer implementation: an in-process tracer whose spans carry trace and
// span ids, follow the active span across awaits, keep their tags and are handed to SpanFinished.
namespace OpenTracing
{
    using System.Collections.Concurrent;
    using System.Security.Cryptography;
    using OpenTracing.Propagation;

    public sealed class Tracer : ITracer
    {
        internal const string TraceIdKey = "ot-traceid";
        internal const string SpanIdKey = "ot-spanid";

        private readonly AsyncLocal<Scope?> _active = new();

        /// <summary>Raised with each span when its scope is disposed.</summary>
        public event Action<Span>? SpanFinished;

        public ISpan? ActiveSpan => _active.Value?.Span;

        internal Scope? ActiveScope
        {
            get => _active.Value;
            set => _active.Value = value;
        }

        public ISpanBuilder BuildSpan(string operationName) => new SpanBuilder(this, operationName);

        public void Inject<TCarrier>(ISpanContext spanContext, IFormat<TCarrier> format, TCarrier carrier)
        {
            var textMap = TextMap(carrier);
            textMap.Set(TraceIdKey, spanContext.TraceId);
            textMap.Set(SpanIdKey, spanContext.SpanId);
        }

        public ISpanContext? Extract<TCarrier>(IFormat<TCarrier> format, TCarrier carrier)
        {
            string? traceId = null, spanId = null;
            foreach (var entry in TextMap(carrier))
            {
                if (string.Equals(entry.Key, TraceIdKey, StringComparison.OrdinalIgnoreCase)) traceId = entry.Value;
                if (string.Equals(entry.Key, SpanIdKey, StringComparison.OrdinalIgnoreCase)) spanId = entry.Value;
            }

            return traceId is null || spanId is null ? null : new SpanContext(traceId, spanId);
        }

        /// <summary>
        /// Inject and Extract ignore the format argument: any carrier that is a text map is used
        /// and any other throws, whereas OpenTracing tracers choose the codec by format.
        /// </summary>
        private static ITextMap TextMap<TCarrier>(TCarrier carrier) =>
            carrier as ITextMap ?? throw new NotSupportedException($"Carrier {typeof(TCarrier)} is not a text map");

        internal void OnFinished(Span span) => SpanFinished?.Invoke(span);

        internal static string NewId() => Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
    }

    public sealed class SpanContext(string traceId, string spanId) : ISpanContext
    {
        public string TraceId { get; } = traceId;

        public string SpanId { get; } = spanId;
    }

    public sealed class Span : ISpan
    {
        private readonly ConcurrentDictionary<string, object> _tags = new();

        internal Span(string operationName, SpanContext context, string? parentSpanId, IReadOnlyList<(string Type, ISpanContext Context)> references)
        {
            OperationName = operationName;
            Context = context;
            ParentSpanId = parentSpanId;
            References = references;
            StartTimestamp = DateTimeOffset.UtcNow;
        }

        public string OperationName { get; }

        public ISpanContext Context { get; }

        public string? ParentSpanId { get; }

        public IReadOnlyList<(string Type, ISpanContext Context)> References { get; }

        public DateTimeOffset StartTimestamp { get; }

        public DateTimeOffset? FinishTimestamp { get; internal set; }

        public IReadOnlyDictionary<string, object> Tags => _tags;

        public ISpan SetTag(string key, string value) => Set(key, value);

        public ISpan SetTag(string key, double value) => Set(key, value);

        public ISpan SetTag(Tag.StringTag tag, string value) => Set(tag.Key, value);

        public ISpan SetTag(Tag.IntTag tag, int value) => Set(tag.Key, value);

        public ISpan SetTag(Tag.BooleanTag tag, bool value) => Set(tag.Key, value);

        private ISpan Set(string key, object value)
        {
            _tags[key] = value;
            return this;
        }
    }

    internal sealed class SpanBuilder(Tracer tracer, string operationName) : ISpanBuilder
    {
        private readonly Dictionary<string, string> _tags = new();
        private readonly List<(string Type, ISpanContext Context)> _references = new();
        private bool _ignoreActiveSpan;

        public ISpanBuilder AsChildOf(ISpanContext? parent) => AddReference("child_of", parent);

        public ISpanBuilder AddReference(string referenceType, ISpanContext? referencedContext)
        {
            if (referencedContext is not null)
            {
                _references.Add((referenceType, referencedContext));
            }

            return this;
        }

        public ISpanBuilder IgnoreActiveSpan()
        {
            _ignoreActiveSpan = true;
            return this;
        }

        public ISpanBuilder WithTag(Tag.StringTag tag, string value)
        {
            _tags[tag.Key] = value;
            return this;
        }

        public IScope StartActive()
        {
            if (_references.Count == 0 && !_ignoreActiveSpan && tracer.ActiveSpan is { } active)
            {
                _references.Add(("child_of", active.Context));
            }

            // The first reference, child-of or follows-from, carries the trace on.
            var parent = _references.Count > 0 ? _references[0].Context : null;
            var context = new SpanContext(parent?.TraceId ?? Tracer.NewId(), Tracer.NewId());
            var span = new Span(operationName, context, parent?.SpanId, _references.ToArray());
            foreach (var tag in _tags)
            {
                span.SetTag(tag.Key, tag.Value);
            }

            return new Scope(tracer, span);
        }
    }

    internal sealed class Scope : IScope
    {
        private readonly Tracer _tracer;
        private readonly Scope? _previous;
        private readonly Span _span;
        private bool _disposed;

        internal Scope(Tracer tracer, Span span)
        {
            _tracer = tracer;
            _span = span;
            _previous = tracer.ActiveScope;
            tracer.ActiveScope = this;
        }

        public ISpan Span => _span;

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            if (_tracer.ActiveScope == this)
            {
                _tracer.ActiveScope = _previous;
            }

            // A span finishes only here, when its scope is disposed, because this span has no
            // Finish method of its own, unlike OpenTracing's ISpan.
            _span.FinishTimestamp = DateTimeOffset.UtcNow;
            _tracer.OnFinished(_span);
        }
    }
}
