using System;

namespace Autodesk.Http.Reflection;

/// <summary>
/// Marks the one property of a request or response that is the whole body.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class MarshalTargetAttribute : Attribute
{
}

/// <summary>
/// Sends a request property as the named header instead of in the body.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class MarshalHeaderAttribute : Attribute
{
    public MarshalHeaderAttribute(string headerName)
    {
        HeaderName = headerName;
    }

    public string HeaderName { get; }
}

/// <summary>
/// Leaves a request property out of the body.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class MarshalIgnoreAttribute : Attribute
{
}

/// <summary>
/// Names a request property in the body.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class MarshalNameAttribute : Attribute
{
    public MarshalNameAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; }
}
