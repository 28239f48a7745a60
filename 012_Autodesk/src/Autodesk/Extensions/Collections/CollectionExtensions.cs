using System;
using System.Collections.Generic;

namespace Autodesk.Extensions.Collections
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds <paramref name="value"/> to the collection held under <paramref name="key"/>, creating the collection on first use.
        /// </summary>
        public static void AddToValueCollection<TKey, TValue, TCollection>(this IDictionary<TKey, TCollection> dictionary, TKey key, TValue value)
            where TCollection : ICollection<TValue>, new()
        {
            Check.IsNotNull(dictionary, nameof(dictionary));
            if (!dictionary.TryGetValue(key, out var values))
                dictionary.Add(key, values = new TCollection());
            values.Add(value);
        }

        /// <summary>
        /// A sequence of the one item.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this T item)
        {
            yield return item;
        }

        public static void ForEach<T>(this IList<T> list, Action<T> action)
        {
            Check.IsNotNull(list, nameof(list));
            Check.IsNotNull(action, nameof(action));
            foreach (var item in list)
                action(item);
        }
    }
}
