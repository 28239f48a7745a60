using System;
using System.Collections.Generic;

namespace Autodesk.Extensions
{
    /// <summary>
    /// A class that helps out with retrieving additional information from Enums.
    /// </summary>
    /// <typeparam name="TEnum"></typeparam>
    /// <exception cref="ArgumentException">Thrown when <seealso cref="TEnum"/> is not an enum</exception>
    public static class Enum<TEnum> where TEnum : struct
    {
        private static readonly EnumHelper<TEnum> Helper;

        static Enum()
        {
            Helper = new EnumHelper<TEnum>();
        }

        /// <summary>
        /// Returns whether the specified enum value is defined for the enum.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns>True if the value is defined, otherwise false.</returns>
        public static bool IsDefined(TEnum value)
        {
            return Helper.IsDefined(value);
        }

        /// <summary>
        /// Enumerates each enum value.
        /// </summary>
        /// <returns>An enumerable of each enum value.</returns>
        public static IEnumerable<TEnum> GetValues()
        {
            return Helper.GetValues();
        }

        /// <summary>
        /// Bitwise ORs the specified bit field and the specified flag.
        /// Throws if field is not a bit field.
        /// </summary>
        /// <param name="bitField">The bit field.</param>
        /// <param name="flag">The flag.</param>
        /// <returns></returns>
        public static TEnum AddFlag(TEnum bitField, TEnum flag)
        {
            return Helper.AddFlag(bitField, flag);
        }

        /// <summary>
        /// Removes the flag from the specified bit field.
        /// Throws if field is not a bit field.
        /// </summary>
        /// <param name="bitField">The bit field.</param>
        /// <param name="flag">The flag.</param>
        /// <returns></returns>
        public static TEnum RemoveFlag(TEnum bitField, TEnum flag)
        {
            return Helper.RemoveFlag(bitField, flag);
        }

        /// <summary>
        /// Does a bitwise AND between the specified bit field and flag.
        /// Throws is field is not a bit field.
        /// </summary>
        /// <param name="bitField">The bit field.</param>
        /// <param name="flag">The flag.</param>
        /// <returns>True if the flag is set in the bit field.</returns>
        public static bool HasFlag(TEnum bitField, TEnum flag)
        {
            return Helper.HasFlag(bitField, flag);
        }

        /// <summary>
        /// Enumerates each flag in the bit field.
        /// Throws is field is not a bit field.
        /// </summary>
        /// <param name="bitField">The bit field.</param>
        /// <returns>An enumerable of each flag set in the bit field.</returns>
        public static IEnumerable<TEnum> GetFlags(TEnum bitField)
        {
            return Helper.GetFlags(bitField);
        }

        public static TEnum Parse(string value)
        {
            return Helper.Parse(value);
        }

        public static bool TryParse(string value, out TEnum outVal)
        {
            return Helper.TryParse(value, out outVal);
        }

        /// <summary>
        /// Returns the string from a string attribute the enum value has,
        /// if no string attribute is found, the <see cref="Enum.ToString()"/> output is returned.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <param name="checkAttributes">
        /// If true (default), checks for a string attribute.
        /// If false, returns the same as the normal enum.Tostring()
        /// </param>
        /// <returns>The string from the attribute or <see cref="Enum.ToString()" /> if no string attribute.</returns>
        public static string ToString(TEnum enumValue, bool checkAttributes = true)
        {
            return Helper.ToString(enumValue, checkAttributes);
        }

        /// <summary>
        /// Returns the string from a string attribute the enum value has with a specified type,
        /// or <see cref="Enum.ToString()"/> if no string attribute of the specified type is found.
        /// </summary>
        /// <typeparam name="TAttribute">The type of string attribute</typeparam>
        /// <param name="enumValue">The enum value.</param>
        /// <returns>
        /// The string from the attribute or <see cref="Enum.ToString()" /> if no string attribute of the specified type.
        /// </returns>
        public static string ToString<TAttribute>(TEnum enumValue)
        {
            return Helper.ToString<TAttribute>(enumValue, false);
        }

        /// <summary>
        /// Returns the string from a string attribute the enum value has with a specified type,
        /// or throws <see cref="ArgumentException" /> if no string attribute of the specified type is found.
        /// </summary>
        /// <typeparam name="TAttribute">The type of string attribute</typeparam>
        /// <param name="enumValue">The enum value.</param>
        /// <returns>
        /// The string from the attribute.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// TAttribute is missing or not a subclass of AbstractStringAttribute.
        /// </exception>
        public static string ToStringRequired<TAttribute>(TEnum enumValue)
        {
            return Helper.ToString<TAttribute>(enumValue, true);
        }

        public static bool HasStringAttribute(TEnum value, Type attributeType)
        {
            return Helper.HasStringAttribute(value, attributeType);
        }

        public static bool HasStringAttribute<TAttribute>(TEnum value)
        {
            return HasStringAttribute(value, typeof(TAttribute));
        }
    }
}
