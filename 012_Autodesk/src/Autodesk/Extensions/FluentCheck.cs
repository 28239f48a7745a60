/*
 * Wraps the Check guards so an argument can be checked and assigned in one expression, for example
 * _name = name.IsNotNullOrWhitespace(nameof(name)).
 */
using JetBrains.Annotations;
using SonarQube.Annotations;
using System;

namespace Autodesk.Extensions
{
    /// <summary>
    /// Fluent forms of the <see cref="Check"/> guards: each checks its argument and returns it.
    /// </summary>
    public static class FluentCheck
    {
        /// <summary>
        /// ValidatedNotNull tells code analysis that value is non-null after the call.
        /// NoEnumeration tells it that an enumerable argument is not enumerated by the check.
        /// </summary>
        public static T IsNotNull<T>([ValidatedNotNull, NoEnumeration] this T value, string argumentName)
        {
            Check.IsNotNull(value, argumentName);
            return value;
        }

        public static string IsNotNullOrWhitespace([ValidatedNotNull] this string value, string argumentName)
        {
            Check.IsNotNullOrWhitespace(value, argumentName);
            return value;
        }

        public static T IsNotEqual<T>(this T value, T expected, string argumentName) where T : IEquatable<T>
        {
            Check.IsNotEqual(value, expected, argumentName);
            return value;
        }

        public static int IsPositive(this int value, string argumentName)
        {
            Check.IsPositive(value, argumentName);
            return value;
        }
    }
}
