/*
 * Optional value for reference types: the Maybe<T> struct holds either one value or none, and the
 * static Maybe class turns nulls and sequences into it and reads it back with a fallback. A null
 * passed through ToMaybe or the implicit conversion becomes the empty state. Because Maybe<T>
 * enumerates zero or one items, LINQ operators such as Select work on it, which Or relies on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Extensions
{

    /// <summary>
    /// Static utility class that expands extension methods for the Maybe and Haskell-style retrieval methods.
    /// </summary>
    [Obsolete("This class will be retired in a future iteration. Prefer C# 8 nullable functionality.")]
    public static class Maybe
    {
        public static Maybe<T> ToMaybe<T>(this T value) where T : class
        {
            return value == null ? Empty<T>() : new Maybe<T>(value);
        }
        /// <summary>
        /// default(Maybe&lt;T&gt;) has _hasValue false, so it is the empty state without any
        /// constructor call.
        /// </summary>
        public static Maybe<T> Empty<T>() where T : class => default(Maybe<T>);

        public static Maybe<T> SingleOrMaybe<T>(this IEnumerable<T> value) where T : class
        {
            if (value == null) return Empty<T>();
            // SingleOrDefault throws InvalidOperationException for two or more items, while an
            // empty sequence or a single null item yields empty.
            return value.SingleOrDefault().ToMaybe();
        }

        public static Maybe<T> SingleOrMaybe<T>(this IEnumerable<T> value, Func<T, bool> predicate) where T : class
        {
            if (value == null) return Empty<T>();
            return value.SingleOrDefault(predicate).ToMaybe();
        }

        public static Maybe<O> SingleOrMaybe<T, O>(this IEnumerable<T> value, Func<T, O> selector) where T : class where O : class
        {
            if (value == null) return Empty<O>();
            Maybe<T> result = value.SingleOrMaybe();
            // The selector's result is also passed through ToMaybe, so a selector returning null
            // gives empty.
            if (result.HasValue) return selector(result.Value).ToMaybe();
            return Empty<O>();
        }

        public static Maybe<T> FirstOrMaybe<T>(this IEnumerable<T> value) where T : class
        {
            if (value == null) return Empty<T>();
            // Unlike SingleOrMaybe this accepts many items and takes the first, and a null first
            // item still yields empty.
            return value.FirstOrDefault().ToMaybe();
        }

        public static Maybe<T> FirstOrMaybe<T>(this IEnumerable<T> value, Func<T, bool> predicate) where T : class
        {
            if (value == null) return Empty<T>();
            return value.FirstOrDefault(predicate).ToMaybe();
        }

        public static Maybe<O> FirstOrMaybe<T, O>(this IEnumerable<T> value, Func<T, O> selector) where T : class where O : class
        {
            if (value == null) return Empty<O>();
            Maybe<T> result = value.FirstOrMaybe();
            if (result.HasValue) return selector(result.Value).ToMaybe();
            return Empty<O>();
        }

        public static T Or<T>(this Maybe<T> value, T other) where T : class
        {
            if (value.HasNoValue) return other;
            return value.Value;
        }

        public static O Or<T, O>(this Maybe<T> value, Func<T, O> selector, O other) where T : class
        {
            // Select runs the selector on zero or one item, so Single cannot see more than one. A
            // null returned by the selector is returned as is, not replaced by other.
            O[] values = value.Select(selector).ToArray();
            if (values.Any()) return values.Single();
            return other;
        }
    }

    /// <summary>
    /// Struct that wraps a value of type <typeparamref name="T"/>, which can be checked to see if it has a value without generating a null pointer exception.
    /// </summary>
    [Obsolete("This class will be retired in a future iteration. Prefer C# 8 nullable functionality.")]
    public struct Maybe<T> : IReflectedMaybe, IEnumerable<T> where T : class
    {
        private readonly bool _hasValue;
        private readonly T _value;

        public readonly bool HasValue => _hasValue;

        public bool HasNoValue => !HasValue;

        /// <summary>
        /// Retrieve this Maybe's value.
        /// </summary>
        /// <remarks>Use <c>HasValue</c> to check that this value is not null.</remarks>
        /// <exception cref="InvalidOperationException">If no value exists in this instance. <c>HasValue</c> is false.</exception>
        public T Value
        {
            get
            {
                if (!HasValue) throw new InvalidOperationException("No \"Value\" specified");
                return _value;
            }
        }

        object IReflectedMaybe.Value => Value;

        /// <summary>
        /// Marks the value present without checking for null, unlike ToMaybe, which maps null to
        /// empty.
        /// </summary>
        public Maybe(T value)
        {
            _hasValue = true;
            _value = value;
        }

        /// <summary>
        /// Lets a T be used where a Maybe&lt;T&gt; is expected, and null converts to empty.
        /// </summary>
        public static implicit operator Maybe<T>(T value) => value.ToMaybe();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Enumerates the value if there is one, otherwise nothing.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            // Yields nothing when empty, so foreach and LINQ see zero or one item.
            if (HasValue) yield return _value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Maybe<T>)) return false;

            Maybe<T> other = (Maybe<T>)obj;

            // Two empties are equal and an empty never equals a filled one; otherwise the wrapped
            // values' Equals decides.
            if (HasNoValue && other.HasNoValue) return true;
            if ((HasNoValue && other.HasValue) || (HasValue && other.HasNoValue)) return false;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Empty hashes to 0, which agrees with every empty being equal.
            if (HasNoValue) return 0;

            return Value.GetHashCode();
        }

        public override string ToString()
        {
            if (HasValue) return Value.ToString();

            return "<No Value>";
        }
    }
}
