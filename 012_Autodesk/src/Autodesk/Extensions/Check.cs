/*
 * Guard methods that return normally when a condition holds and throw an ArgumentException,
 * ArgumentNullException or ArgumentOutOfRangeException when it fails. The numeric, boolean, enum
 * and IP checks build their exceptions directly. The null, equality and collection checks pass
 * theirs through MarkupExceptionType, which records the checked type's full name in
 * Exception.Data. The generic IsNotNull forwards to the object overload, and IsNotNullOrWhitespace
 * and ContainsNoNulls reuse IsNotNull first. The attributes on the parameters are markers for code
 * analysis and do not change what runs.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using SonarQube.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Autodesk.Extensions
{
    public static class Check
    {
        /// <summary>
        /// Key under which MarkupExceptionType stores the type's full name in Exception.Data; any
        /// code that reads that entry must use this same string.
        /// </summary>
        public static readonly string ExceptionDataTypeKey = "CheckArgumentType";

        /// <summary>
        /// Enum.IsDefined takes either a member name or a value of the underlying type. A flags
        /// combination such as 3, where only 1 and 2 are declared, counts as undefined, so combined
        /// flags fail this check.
        /// </summary>
        public static void IsDefined(Type enumType, object value, string argumentName)
        {
            if (!Enum.IsDefined(enumType, value))
                throw new ArgumentException(string.Format("Undefined enum value {0} for {1}.", value, enumType), argumentName);
        }

        /// <summary>
        /// T has no enum constraint, so a non-enum T makes Enum.IsDefined itself throw
        /// ArgumentException before the check runs.
        /// </summary>
        public static void IsDefined<T>(object value, string argumentName)
        {
            if (!Enum.IsDefined(typeof (T), value))
                throw new ArgumentException(string.Format("Undefined enum value {0} for {1}.", value, typeof (T)), argumentName);
        }

        public static void IsFalse(bool value, string argumentName)
        {
            if (value)
                throw new ArgumentException("Value is not false.", argumentName);
        }

        /// <summary>
        /// The comparison is strict: value 5 with ceiling 5 throws, while 5.1 passes. A NaN value
        /// compares false and does not throw.
        /// </summary>
        public static void IsGreaterThan(double value, double ceiling, string argumentName)
        {
            if (value <= ceiling)
                throw new ArgumentOutOfRangeException(argumentName, value, string.Format("Value is not greater than: {0}.", ceiling));
        }

        public static void IsGreaterThan(int value, int ceiling, string argumentName)
        {
            if (value <= ceiling)
                throw new ArgumentOutOfRangeException(argumentName, value, string.Format("Value is not greater than: {0}.", ceiling));
        }

        public static void IsGreaterThan(long value, long ceiling, string argumentName)
        {
            if (value <= ceiling)
                throw new ArgumentOutOfRangeException(argumentName, value, string.Format("Value is not greater than: {0}.", ceiling));
        }

        [Obsolete("This method will be retired in a future iteration. Prefer using System.Net.IpAddress.")]
        public static void IsIpAddress(string value, string argumentName)
        {
            // Null, empty and whitespace input is rejected first, so the regex never sees null.
            IsNotNullOrWhitespace(value, argumentName);
            var regex = new Regex(@"\A(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\z");
            var matches = regex.Matches(value);
            // Because the pattern is anchored at both ends, there can be at most one match, and a
            // count of 1 means the whole string matched.
            if (matches.Count != 1)
                throw new ArgumentException(value + " is not a valid IP address.", argumentName);
        }

        /// <summary>
        /// The comparison is strict: a value equal to floor throws.
        /// </summary>
        public static void IsLessThan(double value, double floor, string argumentName)
        {
            if (value >= floor)
                throw new ArgumentOutOfRangeException(argumentName, value, string.Format("Value is not less than: {0}.", floor));
        }

        public static void IsLessThan(int value, int floor, string argumentName)
        {
            if (value >= floor)
                throw new ArgumentOutOfRangeException(argumentName, value, string.Format("Value is not less than: {0}.", floor));
        }

        public static void IsLessThan(long value, long floor, string argumentName)
        {
            if (value >= floor)
                throw new ArgumentOutOfRangeException(argumentName, value, string.Format("Value is not less than: {0}.", floor));
        }

        /// <summary>
        /// Zero counts as not negative, so 0 throws here but passes IsNegativeOrZero.
        /// </summary>
        public static void IsNegative(double value, string argumentName)
        {
            if (value >= 0D)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not negative.");
        }

        public static void IsNegative(int value, string argumentName)
        {
            if (value >= 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not negative.");
        }

        public static void IsNegative(long value, string argumentName)
        {
            if (value >= 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not negative.");
        }

        public static void IsNegativeOrZero(double value, string argumentName)
        {
            if (value > 0D)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not negative or zero.");
        }

        public static void IsNegativeOrZero(int value, string argumentName)
        {
            if (value > 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not negative or zero.");
        }

        public static void IsNegativeOrZero(long value, string argumentName)
        {
            if (value > 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not negative or zero.");
        }

        /// <summary>
        /// A null argumentType leaves Exception.Data untouched.
        /// </summary>
        public static void IsNotNull([ValidatedNotNull, NoEnumeration] object o, string argumentName, Type argumentType)
        {
            if (o == null)
                throw MarkupExceptionType(new ArgumentNullException(argumentName), argumentType);
        }

        /// <summary>
        /// When the caller omits argumentName, the compiler passes the argument's source text, so
        /// Check.IsNotNull(options) reports "options". A value-type T is boxed, and only a
        /// Nullable&lt;T&gt; without a value boxes to null and throws.
        /// </summary>
        public static void IsNotNull<T>([ValidatedNotNull, NoEnumeration, DisallowNull] T o, [CallerArgumentExpression(nameof(o))] string argumentName = null)
        {
            IsNotNull(o, argumentName, typeof(T));
        }

        /// <summary>
        /// This throws ArgumentException rather than ArgumentNullException, still tagged with
        /// argumentType.
        /// </summary>
        public static void IsNull([NoEnumeration] object o, string argumentName, Type argumentType)
        {
            if (o != null)
                throw MarkupExceptionType(new ArgumentException("Value is not null", argumentName), argumentType);
        }

        public static void IsNull<T>([NoEnumeration] T o, string argumentName)
        {
            IsNull(o, argumentName, typeof (T));
        }

        public static void IsNotNullOrWhitespace([ValidatedNotNull, NoEnumeration] string o, [CallerArgumentExpression(nameof(o))] string argumentName = null)
        {
            // Null takes the generic IsNotNull path with T = string, which gives an
            // ArgumentNullException tagged "System.String".
            IsNotNull(o, argumentName);
            // Empty or whitespace-only text, such as "" or "   ", reaches this line and raises an
            // untagged ArgumentException.
            if (string.IsNullOrWhiteSpace(o))
                throw new ArgumentException(argumentName + " contains whitespace", argumentName);
        }

        public static void IsPositive(double value, string argumentName)
        {
            if (value <= 0D)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not positive.");
        }

        public static void IsPositive(int value, string argumentName)
        {
            if (value <= 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not positive.");
        }

        public static void IsPositive(long value, string argumentName)
        {
            if (value <= 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not positive.");
        }

        public static void IsPositiveOrZero(double value, string argumentName)
        {
            if (value < 0D)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not positive or zero.");
        }

        public static void IsPositiveOrZero(int value, string argumentName)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not positive or zero.");
        }

        public static void IsPositiveOrZero(long value, string argumentName)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(argumentName, value, "Value is not positive or zero.");
        }

        public static void IsTrue(bool value, string argumentName)
        {
            if (!value)
                throw new ArgumentException("Value is not true.", argumentName);
        }

        /// <summary>
        /// The bound is inclusive and absolute: 0.001 with tolerance 0.001 passes, and -0.0011
        /// throws. NaN passes, and a negative tolerance makes even 0 throw. The exception carries
        /// the message but not the value.
        /// </summary>
        public static void IsZero(double value, double tolerance, string argumentName)
        {
            if (Math.Abs(value) > tolerance)
                throw new ArgumentOutOfRangeException(argumentName, string.Format("Value is not with in tolerance of {0}.", tolerance));
        }

        public static void IsZero(int value, string argumentName)
        {
            // This overload also leaves the value out of the exception.
            if (value != 0)
                throw new ArgumentOutOfRangeException(argumentName, "Value is not zero.");
        }

        public static void IsZero(long value, string argumentName)
        {
            if (value != 0)
                throw new ArgumentOutOfRangeException(argumentName, "Value is not zero.");
        }

        /// <remarks>
        /// We're using IEquatable instead of exclusively using the equality operator because of a known
        /// flaw with .NET Generics that prevents the correct usage of the operator against generics.
        /// </remarks>
        public static void IsEqual<T>([NoEnumeration] T value, [ValidatedNotNull, NoEnumeration, DisallowNull] T expected, string argumentName) where T : IEquatable<T>
        {
            // Equals is called on expected, so expected must be non-null first. A null expected is
            // reported under the name "expected", not argumentName. A null value is handled by
            // expected.Equals.
            IsNotNull(expected, "expected");
            if (!expected.Equals(value))
                throw MarkupExceptionType(new ArgumentException(string.Format("Value is not equal to {0}.", expected), argumentName), typeof(T));
        }

        /// <remarks>
        /// We're using IEquatable instead of exclusively using the equality operator because of a known
        /// flaw with .NET Generics that prevents the correct usage of the operator against generics.
        /// </remarks>
        public static void IsNotEqual<T>([NoEnumeration] T value, [ValidatedNotNull, NoEnumeration, DisallowNull] T expected, string argumentName) where T : IEquatable<T>
        {
            IsNotNull(expected, "expected");
            // This is the inverse of IsEqual: it throws when expected.Equals(value) is true, using
            // the same null guard on expected.
            if (expected.Equals(value))
                throw MarkupExceptionType(new ArgumentException(string.Format("Value is equal to {0}.", expected), argumentName), typeof(T));
        }

        private static Exception MarkupExceptionType(Exception ex, Type argumentType)
        {
            // An existing entry under the key is overwritten. The same exception instance is
            // returned so that callers can write throw MarkupExceptionType(...).
            if (argumentType != null) ex.Data[ExceptionDataTypeKey] = argumentType.FullName;
            return ex;
        }

        public static void ContainsNoNulls<T>([ValidatedNotNull, DisallowNull, ItemNotNull, InstantHandle] IEnumerable<T> enumerable, string argumentName) where T : class
        {
            // A null enumerable is reported with its own type, IEnumerable`1, in Exception.Data
            // rather than T.
            IsNotNull(enumerable, argumentName);
            // Any enumerates once and stops at the first null item. An empty sequence passes.
            if (enumerable.Any(x => x == null))
                throw MarkupExceptionType(new ArgumentNullException(argumentName, "Enumerable contains a null item"), typeof(T));
        }

        public static void ContainsNoNulls<T>([ValidatedNotNull, DisallowNull, ItemNotNull, InstantHandle] IEnumerable<T?> enumerable, string argumentName) where T : struct
        {
            IsNotNull(enumerable, argumentName);
            // The tag is the underlying type, for example System.Int32, not the Nullable wrapper.
            if (enumerable.Any(x => x == null))
                throw MarkupExceptionType(new ArgumentNullException(argumentName, "Enumerable contains a null item"), typeof(T));
        }
    }
}
