/*
 * Adds a collection of headers to an invocation by calling WithHeader once per pair, after
 * converting each value to a string.
 */
using System.Collections.Generic;

namespace Autodesk.Http.Fluent
{
    public static class InvokeExtensions
    {
        public static IInvoke WithHeaders(this IInvoke invoke, IEnumerable<KeyValuePair<string, string>> headers)
        {
            // The identity converter passes string values unchanged to the generic overload.
            return invoke.WithHeaders(headers, s => s);
        }

        public static IInvoke WithHeaders<T>(this IInvoke invoke, IEnumerable<KeyValuePair<string, T>> headers, System.Func<T, string> converter)
        {
            foreach (var kvp in headers)
            {
                invoke.WithHeader(kvp.Key, converter.Invoke(kvp.Value));
            }
            return invoke;
        }
    }
}
