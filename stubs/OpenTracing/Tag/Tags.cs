// Stands in for the OpenTracing API package (not served): typed tag keys and the standard keys used.
namespace OpenTracing.Tag
{
    /// <summary>
    /// Holds only the key; the package's tag classes also offer Set(span, value), which this stub
    /// leaves out.
    /// </summary>
    public abstract class TagBase(string key)
    {
        public string Key { get; } = key;
    }

    public sealed class StringTag(string key) : TagBase(key);

    public sealed class IntTag(string key) : TagBase(key);

    public sealed class BooleanTag(string key) : TagBase(key);

    public static class Tags
    {
        public static readonly StringTag SpanKind = new("span.kind");
        public static readonly BooleanTag Error = new("error");
        public static readonly StringTag HttpMethod = new("http.method");
        public static readonly StringTag HttpUrl = new("http.url");
        public static readonly IntTag HttpStatus = new("http.status_code");
        public static readonly StringTag DbType = new("db.type");
        public static readonly StringTag DbInstance = new("db.instance");
        public static readonly StringTag DbUser = new("db.user");
        public static readonly StringTag DbStatement = new("db.statement");
    }
}
