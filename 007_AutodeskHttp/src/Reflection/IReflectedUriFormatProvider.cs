using System.Collections.Generic;

namespace Autodesk.Http.Reflection;

public interface IReflectedUriFormatProvider
{
    /// <summary>
    /// Formats a path variable.  We have to return a single string.
    /// </summary>
    /// <param name="value">The value from property / parameter.ToString().</param>
    /// <returns>The path to add to the URL.  It MUST be URL-escaped, but should not contain
    /// a leading or trailing slash.</returns>
    string FormatPathVariable(object value);

    /// <summary>
    /// Formats a query variable.
    /// </summary>
    /// <param name="value">The value from property / parameter.ToString().</param>
    /// <returns>The values to add to the query of the URL.</returns>
    HashSet<string> FormatQueryVariable(object value);
}
