using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Http.Reflection;
public class ReflectedUriFormatProvider : IReflectedUriFormatProvider
{
    /// <summary>
    ///     Formats the path variable.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public string FormatPathVariable(object value)
    {
        return value.ToString();
    }

    /// <summary>
    ///     Formats the query variable.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public HashSet<string> FormatQueryVariable(object value)
    {
        var result = new HashSet<string>();

        if (value is IEnumerable collection and not string)
        {
            foreach (var item in collection)
            {
                result.Add(item?.ToString());
            }
        }
        else
        {
            result.Add(value?.ToString());
        }

        return result;
    }
}
