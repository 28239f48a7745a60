using System;

namespace Autodesk.Http.Reflection;

/// <summary>
/// The host a reflected client calls when its options name none, and the path of its OAuth token endpoint.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class DefaultHostAttribute : Attribute
{
    public DefaultHostAttribute(string scheme, string host)
    {
        Scheme = scheme;
        Host = host;
    }

    public string Scheme { get; }

    public string Host { get; }

    /// <summary>
    /// -1 means no port override.
    /// </summary>
    public int Port { get; set; } = -1;

    public string AuthPath { get; set; }
}
