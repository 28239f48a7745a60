/*
 * Builds a URI string from a scheme, host and port held in a UriBuilder, a path kept as a list of
 * segments, and a query kept as a map from each key to a set of values. Path and Query parse when
 * set and rebuild when read. ToString and ToUri write the rebuilt parts into the UriBuilder before
 * producing output. A key can hold several values, but a repeated identical pair is stored once.
 */
using Autodesk.Extensions.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Http;

/// <summary>
/// An improved interface for the <see cref="UriBuilder"/> class, allowing for more specific details about how
/// the request path should be reconstructed, and supports query parameters of duplicate keys.
/// </summary>
public class UriStringBuilder
{
    private readonly UriBuilder _builder = new();

    /// <summary>
    /// Both collections are exposed through PathComponents and QueryComponents, so edits made there
    /// show up in the next Path, Query or ToString.
    /// </summary>
    private List<string> _path = [];
    private Dictionary<string, HashSet<string>> _query = [];

    /// <summary>
    /// Instantiates an Http-scheme-based URI with an empty path
    /// </summary>
    public UriStringBuilder()
    {
        _builder.Scheme = "http";
    }

    /// <summary>
    /// Instantiates a URI using the provided <see cref="Uri" /> value
    /// </summary>
    /// <param name="uri">A <see cref="Uri" /> instance that should be represented by this <see cref="UriStringBuilder" /></param>
    public UriStringBuilder(Uri uri) : this(uri.ToString()) { }

    /// <summary>
    /// Instantiates a URI using the provided <see cref="string" /> value
    /// </summary>
    /// <param name="uri">A <see cref="string" /> value that should be represented by this <see cref="UriStringBuilder" /></param>
    public UriStringBuilder(string uri)
    {
        // The string is parsed by UriBuilder, then the path and query are re-parsed into segments
        // and value sets. When the text has no port, UriBuilder supplies the scheme default, such
        // as 443 for https.
        var uriBuilder = new UriBuilder(uri);
        _builder.Scheme = uriBuilder.Scheme;
        _builder.Host = uriBuilder.Host;
        _builder.Port = uriBuilder.Port;
        Path = uriBuilder.Path;
        Query = uriBuilder.Query;
    }

    /// <summary>
    /// Instantiates a URI from the settable pieces of a <see cref="UriFragment" />; null pieces keep their defaults
    /// </summary>
    public UriStringBuilder(UriFragment fragment) : this()
    {
        if (fragment == null)
        {
            return;
        }

        Scheme = fragment.Scheme ?? Scheme;
        Host = fragment.Host ?? Host;
        if (fragment.Port.HasValue)
        {
            Port = fragment.Port.Value;
        }
        Path = fragment.Path;
        Query = fragment.Query;
    }

    /// <summary>
    /// Instantiates a URI using the provided explicit delimiters
    /// </summary>
    public UriStringBuilder(string scheme, string host) : this()
    {
        _builder.Scheme = scheme;
        _builder.Host = host;
    }

    /// <summary>
    /// Instantiates a URI using the provided explicit delimiters
    /// </summary>
    public UriStringBuilder(string scheme, string host, int port) : this(scheme, host)
    {
        _builder.Port = port;
    }

    /// <summary>
    /// Instantiates a URI using the provided explicit delimiters
    /// </summary>
    public UriStringBuilder(string scheme, string host, int port, string path) : this(scheme, host, port)
    {
        Path = path;
    }

    /// <summary>
    /// Instantiates a URI using the provided explicit delimiters
    /// </summary>
    public UriStringBuilder(string scheme, string host, int port, string path, string query) : this(scheme, host, port, path)
    {
        Query = query;
    }

    /// <summary>
    /// Gets or sets the Scheme (aka, http, sometimes https) portion of the URI
    /// </summary>
    public string Scheme
    {
        get => _builder.Scheme;
        set => _builder.Scheme = value;
    }

    /// <summary>
    /// Gets or sets the Host (backend) portion of the URI
    /// </summary>
    public string Host
    {
        get => _builder.Host;
        set => _builder.Host = value;
    }

    /// <summary>
    /// Gets or sets the Port (usually http = 80, https = 443) portion of the URI
    /// </summary>
    public int Port
    {
        get => _builder.Port;
        set => _builder.Port = value;
    }

    /// <summary>
    /// Gets or sets the Path portion (aka, the path on the host in question, like /my/application/route) portion of the URI
    /// </summary>
    public string Path
    {
        get => CombinePathComponents(_path);
        set
        {
            _path.Clear();
            // Assigning replaces the list, so a reference taken earlier from PathComponents no
            // longer tracks this builder.
            _path = ParsePath(value);
        }
    }

    public List<string> PathComponents => _path;

    /// <summary>
    /// Gets or sets the Query portion (aka, the querystring component) of the URI
    /// </summary>
    public string Query
    {
        get => CombineQueryComponents(_query);
        set
        {
            _query.Clear();
            _query = ParseQuery(value);
        }
    }

    public Dictionary<string, HashSet<string>> QueryComponents => _query;

    public override string ToString()
    {
        // Path and Query are pushed into the UriBuilder on every call, so ToString and ToUri both
        // reflect edits made after construction.
        _builder.Path = Path;
        _builder.Query = Query;
        return _builder.ToString();
    }

    public Uri ToUri()
    {
        try
        {
            _builder.Path = Path;
            _builder.Query = Query;
            
            return _builder.Uri;
        }
        catch (UriFormatException)
        {
            return null;
        }
    }

    public static List<string> ParsePath(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return [];
        }

        // Anything from the first '?' on is dropped, but only when '?' is not the first character.
        // Segments are split on '/' with empty ones removed, so '/a//b/?x=1' gives a and b.
        var stopAtFirstQuestionIndex = path.IndexOf('?');
        if (stopAtFirstQuestionIndex > 0)
        {
            path = path[..stopAtFirstQuestionIndex];
        }

        var segments = path.Split(['/'], StringSplitOptions.RemoveEmptyEntries);

        return [.. segments];
    }

    public static string CombinePathComponents(IEnumerable<string> components)
    {
        // No segments give null, not '/'. Otherwise empty strings are skipped and the rest joined
        // with a leading slash, so [a, b] becomes '/a/b'.
        if (!components.Any())
        {
            return null;
        }

        var cleaned = components.Where(s => s != string.Empty);

        return $"/{string.Join("/", cleaned)}";
    }

    public static string CombinePathComponents(string first, string second)
    {
        return CombinePathComponents(ParsePath(first).Concat(ParsePath(second)));
    }

    public static Dictionary<string, HashSet<string>> ParseQuery(string query)
    {
        if (string.IsNullOrWhiteSpace(query))
        {
            return [];
        }

        // Text before the first '?' is cut off and that '?' removed, so 'path?a=1&a=2&b=3' and
        // '?a=1&a=2&b=3' both give a -> {1, 2} and b -> {3}.
        var stopAtFirstQuestionIndex = query.IndexOf('?');
        if (stopAtFirstQuestionIndex > 0)
        {
            query = query[stopAtFirstQuestionIndex..];
        }

        var firstQuestionMarkIndex = query.IndexOf('?');
        if (firstQuestionMarkIndex != -1)
        {
            query = query.Remove(firstQuestionMarkIndex, 1);
        }

        var dict = new Dictionary<string, HashSet<string>>();
        var allKvps = query.Split(['&'], StringSplitOptions.RemoveEmptyEntries);
        foreach (var kvp in allKvps)
        {
            // Each pair splits at its first '=' only, so 'x=a=b' gives key x and value 'a=b'.
            var split = kvp.Split('=', 2);
            dict.AddToValueCollection(split[0], split.Length > 1 ? split[1] : string.Empty);
        }

        return dict;
    }

    public static string CombineQueryComponents(IDictionary<string, HashSet<string>> dict)
    {
        if (dict.Count is 0)
        {
            return null;
        }

        // Keys with a null set are skipped, and each value becomes its own key=value pair with no
        // encoding applied; an empty dictionary gives null.
        var kvpCollection = dict.Where(kvp => kvp.Value is not null).SelectMany(kvp => kvp.Value, (kvp, value) => $"{kvp.Key}={value}");

        return string.Join("&", kvpCollection);
    }
}
