/*
 * Adds single-value header lookups to HttpHeaders: the string form returns a header's first value,
 * and the generic form converts that first value to T.
 */
using Autodesk.Extensions;
using System;
using System.Linq;
using System.Net.Http.Headers;

namespace Autodesk.Http
{
    public static class HttpHeadersExtensions
    {
        public static bool TryGetValue(this HttpHeaders headers, string name, out string value)
        {
            value = default(string);

            var result = headers.TryGetValues(name, out var values);

            if (result)
            {
                value = values.FirstOrDefault();
            }
           
            return result;
        }

        public static bool TryGetValue<T>(this HttpHeaders headers, string name, out T value)
        {
            value = default(T);

            var result = headers.TryGetValue(name, out string val);

            if (result && val != null)
            {
                try
                {
                    // Convert.ChangeType uses the current culture: "120" as int gives 120. "abc"
                    // throws FormatException, which makes the result false and leaves value at
                    // default; other exceptions such as OverflowException propagate.
                    value = (T)Convert.ChangeType(val, typeof(T));
                }
                catch (FormatException)
                {
                    result = false;
                }
            }

            return result;
        }
    }
}
