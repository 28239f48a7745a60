/*
 * Defines the tag keys this library writes, and thin typed key wrappers that let callers tag spans
 * without referencing OpenTracing types. Standard keys reuse OpenTracing's names, while
 * service.version, http.path and the exception keys are custom strings.
 */
using global::OpenTracing.Tag;

namespace Autodesk.Extensions.OpenTracing;

public static class Tags
{
    public static readonly OpenStringTag ServiceVersion = new("service.version");

    // methods
    public static readonly OpenStringTag HttpMethod = new(global::OpenTracing.Tag.Tags.HttpMethod);

    public static readonly OpenStringTag HttpUrl = new(global::OpenTracing.Tag.Tags.HttpUrl);

    public static readonly OpenStringTag HttpPath = new("http.path");

    // codes
    public static readonly OpenIntTag HttpStatus = new(global::OpenTracing.Tag.Tags.HttpStatus);

    // db metadata
    public static readonly OpenStringTag DbType = new(global::OpenTracing.Tag.Tags.DbType);
    public static readonly OpenStringTag DbInstance = new(global::OpenTracing.Tag.Tags.DbInstance);
    public static readonly OpenStringTag DbUser = new(global::OpenTracing.Tag.Tags.DbUser);
    public static readonly OpenStringTag DbStatement = new(global::OpenTracing.Tag.Tags.DbStatement);

    // exception
    public static readonly OpenStringTag ExceptionStackTrace = new("exception.stack");
    public static readonly OpenStringTag ExceptionType = new("exception.type");
    public static readonly OpenStringTag ExceptionMsg = new("exception.message");
}

/// <summary>
/// Holds an OpenTracing StringTag. The public constructor builds one from a key string, and the
/// internal one adopts an existing tag.
/// </summary>
public sealed class OpenStringTag
{
    public OpenStringTag(string tagKey)
    {
        OpenTag = new StringTag(tagKey);
    }

    internal OpenStringTag(StringTag tagKey)
    {
        OpenTag = tagKey;
    }

    /// <summary>
    /// Read by OpenTracingSpan to call the typed SetTag overload.
    /// </summary>
    internal StringTag OpenTag { get; }

    public string Key => OpenTag.Key;
}

/// <summary>
/// Same pattern as OpenStringTag, for integer values.
/// </summary>
public sealed class OpenIntTag
{
    public OpenIntTag(string tagKey)
    {
        OpenTag = new IntTag(tagKey);
    }

    internal OpenIntTag(IntTag tagKey)
    {
        OpenTag = tagKey;
    }

    internal IntTag OpenTag { get; }

    public string Key => OpenTag.Key;
}

public sealed class OpenBooleanTag
{
    public OpenBooleanTag(string tagKey)
    {
        OpenTag = new BooleanTag(tagKey);
    }

    internal OpenBooleanTag(BooleanTag tagKey)
    {
        OpenTag = tagKey;
    }

    internal BooleanTag OpenTag { get; }

    public string Key => OpenTag.Key;
}

/// <summary>
/// Keeps only the key string; OpenTracingSpan writes double values through the string-key SetTag
/// overload instead of a typed tag.
/// </summary>
public sealed class OpenDoubleTag
{
    public OpenDoubleTag(string tagKey)
    {
        Key = tagKey;
    }

    public string Key { get; }
}
