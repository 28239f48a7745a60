using System;
using System.Net.Http;

namespace Autodesk.Http.Reflection;

/// <summary>
/// Declares the HTTP method, path and query templates (with {Property} placeholders of the request) of a reflected
/// client method, and optionally its own scheme, host and port.
/// </summary>
[AttributeUsage(AttributeTargets.Method, Inherited = true)]
public class HttpMethodAttribute : Attribute
{
    public HttpMethodAttribute(string method, string pathTemplate = null, string queryTemplate = null)
    {
        Method = new HttpMethod(method);
        PathTemplate = pathTemplate;
        QueryTemplate = queryTemplate;
    }

    public HttpMethod Method { get; }

    public string PathTemplate { get; }

    public string QueryTemplate { get; }

    public string Scheme { get; set; }

    public string Host { get; set; }

    /// <summary>
    /// -1 means no port override.
    /// </summary>
    public int Port { get; set; } = -1;

    /// <summary>
    /// An <see cref="IReflectedUriFormatProvider"/> type formatting the template values.
    /// </summary>
    public Type UriFormatProvider { get; set; }
}
