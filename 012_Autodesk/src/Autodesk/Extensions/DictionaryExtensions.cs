using System.Collections.Generic;

namespace Autodesk.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds every key/value pair of <paramref name="source"/> to <paramref name="target"/>.
        /// </summary>
        /// <param name="target">The dictionary to add to.</param>
        /// <param name="source">The pairs to add.</param>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IEnumerable<KeyValuePair<TKey, TValue>> source)
        {
            Check.IsNotNull(target, nameof(target));
            Check.IsNotNull(source, nameof(source));

            foreach (KeyValuePair<TKey, TValue> pair in source)
            {
                target.Add(pair.Key, pair.Value);
            }
        }
    }
}
