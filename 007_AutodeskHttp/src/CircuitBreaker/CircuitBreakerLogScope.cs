/*
 * Supplies key-value pairs for a logging scope that tags log entries with a circuit's name and,
 * when positive, how many times it has opened. The observer creates one around each event it
 * raises.
 */
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitBreakerLogScope : IEnumerable<KeyValuePair<string, object>>
    {
        public static readonly string CircuitNamePropertyName = "CircuitBreakerName";
        public static readonly string OpenCountPropertyName = "CircuitBreakerOpenCount";
        private readonly string _cbName;
        private readonly int _openCount;

        public CircuitBreakerLogScope(string cbName, int openCount)
        {
            _cbName = cbName;
            _openCount = openCount;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator ()
        {
            yield return new KeyValuePair<string, object>(CircuitNamePropertyName, _cbName);

            // A reset state has a count of zero, so its scope carries only the name.
            if (_openCount > 0)
                yield return new KeyValuePair<string, object>(OpenCountPropertyName, _openCount);
        }

        IEnumerator IEnumerable.GetEnumerator ()
        {
            return GetEnumerator();
        }
    }
}
