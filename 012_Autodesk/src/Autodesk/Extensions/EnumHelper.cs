using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Extensions.Collections;

namespace Autodesk.Extensions
{
    /// <summary>
    /// Provides advanced features for <b>enum</b> types because .NET is lacking.
    /// </summary>
    /// <remarks>
    /// Proposed features for <b>System</b> or <b>System.Runtime.Extensions</b>.
    /// </remarks>
    /// <typeparam name="TEnum">An enum type to be operated on.</typeparam>
    /// <example>
    /// <para>Specific class instance for the enum type, can be static if wanted:</para>
    /// <code>
    /// <![CDATA[public static EnumHelper<VeryLongEnumSoItIsShortByOverriding> VeryLongEnumSoItIsShortByAlias = new VeryLongEnumHelper();]]>
    /// </code>
    /// <para>Or convenience method for single operation use</para>
    /// <code>
    /// <![CDATA[EnumHelper<SampleEnum>.SampleMethodUsedOnce(parameters);]]>
    /// </code>
    /// </example>
    internal class EnumHelper<TEnum> where TEnum : struct
    {
        #region Construction 

        /// <remarks>
        /// Parameter check cannot be done via <c>where</c> statement as there is no such constraint for enum types.
        /// </remarks>
        /// <exception cref="ArgumentException">Thrown if the <c>TEnum</c> is not an enum type.</exception>
        public EnumHelper()
        {
            // "typeof(TEnum).GetTypeInfo().IsEnum"
            // is the closest hack there is for .NET

            EnumType = typeof(TEnum);
            if (!EnumType.GetTypeInfo().IsEnum) throw new ArgumentException(string.Format("{0} is not an enum", EnumType), nameof(TEnum));

            _allValues = new Lazy<List<TEnum>>(() => LoadValues().ToList());
            _stringEnumPairs = new Lazy<Tuple<Dictionary<string, TEnum>, Dictionary<Type, Dictionary<TEnum, string>>, Dictionary<TEnum, HashSet<Type>>>>(LoadStringValues);
        }

        #endregion

        #region Fields

        protected readonly Type EnumType;
        private readonly Lazy<List<TEnum>> _allValues;
        private readonly Lazy<Tuple<Dictionary<string, TEnum>, Dictionary<Type, Dictionary<TEnum, string>>, Dictionary<TEnum, HashSet<Type>>>> _stringEnumPairs;

        private Dictionary<Type, Dictionary<TEnum, string>> EnumValueToString => _stringEnumPairs.Value.Item2;
        private Dictionary<string, TEnum> StringToEnumValue => _stringEnumPairs.Value.Item1;
        private Dictionary<TEnum, HashSet<Type>> HasAttribute => _stringEnumPairs.Value.Item3;

        #endregion

        #region Methods

        /// <summary>
        /// This is a shorthand for <c>System.Enum.IsDefined</c> because it is strangely not
        /// an extension but a named method in .NET.
        /// </summary>
        /// <param name="value">An enum value.</param>
        /// <returns><c>true</c> if the value is declared in <c>TEnum</c>.</returns>
        public bool IsDefined(TEnum value)
        {
            return Enum.IsDefined(EnumType, value);
        }

        /// <summary>
        /// Check a bitfield, i.e. a <c>[Flags]</c> enumeration, to see if a certain bit is set.
        /// </summary>
        /// <param name="bitField">The field to be checked.</param>
        /// <param name="flag">The value of the flag to check.</param>
        /// <returns><c>true</c> if the bit corresponding to the flag is set.</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="flag"/> is not valid in <c>TEnum</c>.</exception>
        /// <exception cref="NotSupportedException">Thrown if the underlying storage type of <c>TEnum</c> is not 32- or 64-bit <c>int</c>.</exception>
        public bool HasFlag(TEnum bitField, TEnum flag)
        {
            if (!IsDefined(flag)) throw new ArgumentException($"{flag} is not a valid enum value in {EnumType.FullName}", nameof(flag));

            switch (Convert.GetTypeCode(bitField))
            {
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return (Convert.ToInt64(bitField) & Convert.ToInt64(flag)) != 0;
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return (Convert.ToUInt64(bitField) & Convert.ToUInt64(flag)) != 0;
                default:
                    throw new NotSupportedException($"Enum type not supported: {Convert.GetTypeCode(bitField)} on {EnumType.FullName}");
            }
        }

        /// <summary>
        /// Add a flag to a bitfield, i.e. a <c>[Flags]</c> enumeration.
        /// </summary>
        /// <param name="bitField">The field to append to.</param>
        /// <param name="flag">The value of the flag to append.</param>
        /// <returns>The value of the enum resulting from setting the bit specified by <paramref name="flag"/> on the <paramref name="bitField"/>.</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="flag"/> is not valid in <c>TEnum</c>.</exception>
        /// <exception cref="NotSupportedException">Thrown if the underlying storage type of <c>TEnum</c> is not 32- or 64-bit <c>int</c>.</exception>
        public TEnum AddFlag(TEnum bitField, TEnum flag)
        {
            if (!IsDefined(flag)) throw new ArgumentException($"{flag} is not a valid enum value in {EnumType.FullName}", nameof(flag));

            switch (Convert.GetTypeCode(bitField))
            {
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return AddLongFlag(bitField, flag);
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return AddULongFlag(bitField, flag);
                default:
                    throw new NotSupportedException($"Enum type not supported: {Convert.GetTypeCode(bitField)} on {EnumType.FullName}");
            }
        }

        /// <summary>
        /// Remove a flag from a bitfield, i.e. a <c>[Flags]</c> enumeration.
        /// </summary>
        /// <param name="bitField">The field to remove from.</param>
        /// <param name="flag">The value of the flag to remove.</param>
        /// <returns>The value of the enum resulting from clearing the bit specified by <paramref name="flag"/> on the <paramref name="bitField"/>.</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="flag"/> is not valid in <c>TEnum</c>.</exception>
        /// <exception cref="NotSupportedException">Thrown if the underlying storage type of <c>TEnum</c> is not 32- or 64-bit <c>int</c>.</exception>
        public TEnum RemoveFlag(TEnum bitField, TEnum flag)
        {
            if (!IsDefined(flag)) throw new ArgumentException($"{flag} is not a valid enum value in {EnumType.FullName}", nameof(flag));

            switch (Convert.GetTypeCode(bitField))
            {
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return RemoveLongFlag(bitField, flag);
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return RemoveULongFlag(bitField, flag);
                default:
                    throw new NotSupportedException($"Enum type not supported: {Convert.GetTypeCode(bitField)} on {EnumType.FullName}");
            }
        }

        /// <summary>
        /// Returns a sequence of <c>TEnum</c> where each element is an individual bit that is set in the
        /// specified bit field.
        /// </summary>
        /// <param name="bitField">
        /// The field to inspect.
        /// </param>
        /// <returns>
        /// An enumeration of <c>TEnum</c> where each element has only a single bit set.
        /// </returns>
        public IEnumerable<TEnum> GetFlags(TEnum bitField)
        {
            switch (Convert.GetTypeCode(bitField))
            {
                case TypeCode.Int32:
                    return GetIntFlags(bitField);
                case TypeCode.UInt32:
                    return GetUIntFlags(bitField);
                case TypeCode.Int64:
                    return GetLongFlags(bitField);
                case TypeCode.UInt64:
                    return GetULongFlags(bitField);
                default:
                    throw new NotSupportedException($"Enum type not supported: {Convert.GetTypeCode(bitField)} on {EnumType.FullName}");
            }
        }

        /// <summary>
        /// Returns an <c>IEnumerable</c> of all valid values in the <c>TEnum</c> enumeration.
        /// </summary>
        public IEnumerable<TEnum> GetValues() => _allValues.Value;

        /// <summary>
        /// This is a shorthand for <c>Enum.Parse</c> because it is a static method and therefore a bit
        /// awkward to use and also checks for enumeration validity.
        /// </summary>
        /// <param name="value">Name of a constant to be converted into the equivalent enumerated object.</param>
        /// <exception cref="ArgumentException">
        /// The <i>value</i> is not a member of the enumeration; or <i>value</i> is an empty string or consists 
        /// only of white space.
        /// </exception>
        /// <returns>The value of the constant.</returns>
        public TEnum Parse(string value)
        {
            if (TryParse(value, out TEnum parsedValue))
            {
                return parsedValue;
            }

            throw new ArgumentException(
                "Value " + value + " has not been matched to a suitable enumeration of " + EnumType.FullName,
                nameof(value));
        }

        /// <summary>
        /// This is a shorthand for <c>Enum.Parse</c> because it is a static method and therefore a bit
        /// awkward to use and also checks for enumeration validity and does not throw exceptions.
        /// </summary>
        /// <param name="value">Name of a constant to be converted into the equivalent enumerated object.</param>
        /// <param name="outVal">An output parameter, contains the result of the call.</param>
        /// <returns>
        /// <c>true</c> if the value was converted successfully; otherwise, <c>false</c>.
        /// </returns>
        public bool TryParse(string value, out TEnum outVal)
        {
            if (Enum.TryParse(value, true, out outVal) && IsDefined(outVal)) return true;

            //if Enum.TryParse fails, maybe its a custom string value
            return value != null && StringToEnumValue.TryGetValue(value, out outVal);
        }

        /// <summary>
        /// Checks whether the given attribute is attached to the specified enum value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="attributeType">The attribute type to check for. Must be derived from <see cref="EnumStringValueAttribute"/>.</param>
        public bool HasStringAttribute(TEnum value, Type attributeType)
        {
            return HasAttribute.Keys.Contains(value) && HasAttribute[value].Contains(attributeType);
        }

        public string ToString(TEnum enumValue, bool checkAttributes = true)
        {
            if (!IsDefined(enumValue))
                throw new ArgumentException($"{enumValue} is not a valid enum value in {EnumType.FullName}", nameof(enumValue));

            if (checkAttributes)
            {
                foreach (var attributeType in EnumValueToString)
                {
                    if (attributeType.Value.TryGetValue(enumValue, out string stringValue))
                        return stringValue;
                }
            }

            return Enum.GetName(EnumType, enumValue);
        }

        /// <summary>
        /// Similar to the the normal toString method but you can specify if only this specific attribute
        /// used on the enum value should be returned. This is for when certain string values are only
        /// valid to output in certain scenarios, like when only being read/written by a certain file type router.
        /// </summary>
        public string ToString<TAttribute>(TEnum enumValue, bool requireAttribute)
        {
            if (!IsDefined(enumValue))
                throw new ArgumentException($"{enumValue} is not a valid enum value in {EnumType.FullName}", nameof(enumValue));

            Type[] eligibleAttributeTypes = EnumValueToString.Keys.Where(x => typeof(TAttribute).IsAssignableFrom(x)).ToArray();
            HashSet<string> eligibleStrings = new HashSet<string>();
            foreach (var attribute in eligibleAttributeTypes)
            {
                if (EnumValueToString[attribute].TryGetValue(enumValue, out string stringValue))
                    eligibleStrings.Add(stringValue);
            }

            //need to not allow more than one attribute of the same type, or multiple derived attributes types on a given enum value
            if (eligibleStrings.Count > 1)
                throw new ArgumentException($"{typeof(TAttribute)} matches more than one attribute on the enumeration value - do you need to use a more derived type?", nameof(TAttribute));

            if (eligibleStrings.Count == 1)
                return eligibleStrings.Single();

            //if an attribute is required but none was found matching, throw an exception
            if (requireAttribute)
                throw new ArgumentException($"Enum value {enumValue} is not marked with {typeof(TAttribute)} and therefore string value cannot be retrieved", nameof(enumValue));

            //if no attribute was required, return the enum name as a fallback
            return Enum.GetName(EnumType, enumValue);
        }

        #endregion

        #region Internal helpers

        private TEnum RemoveLongFlag(TEnum bitField, TEnum flag)
        {
            return (TEnum)Enum.ToObject(EnumType, Convert.ToInt64(bitField) & ~Convert.ToInt64(flag));
        }

        private TEnum RemoveULongFlag(TEnum bitField, TEnum flag)
        {
            return (TEnum)Enum.ToObject(EnumType, Convert.ToUInt64(bitField) & ~Convert.ToUInt64(flag));
        }

        private TEnum AddLongFlag(TEnum bitField, TEnum flag)
        {
            return (TEnum)Enum.ToObject(EnumType, Convert.ToInt64(bitField) | Convert.ToInt64(flag));
        }

        private TEnum AddULongFlag(TEnum bitField, TEnum flag)
        {
            return (TEnum)Enum.ToObject(EnumType, Convert.ToUInt64(bitField) | Convert.ToUInt64(flag));
        }

        private IEnumerable<TEnum> GetIntFlags(TEnum bitField)
        {
            var remainingBits = (uint)Convert.ToInt32(bitField);
            uint lowestSetBit;

            while (remainingBits != 0u)
            {
                lowestSetBit = remainingBits & ~(remainingBits - 1);
                remainingBits = remainingBits & (remainingBits - 1);

                yield return (TEnum)Enum.ToObject(EnumType, (int)lowestSetBit);
            }
        }

        private IEnumerable<TEnum> GetUIntFlags(TEnum bitField)
        {
            uint remainingBits = Convert.ToUInt32(bitField);
            uint lowestSetBit;

            while (remainingBits != 0u)
            {
                lowestSetBit = remainingBits & ~(remainingBits - 1);
                remainingBits = remainingBits & (remainingBits - 1);

                yield return (TEnum)Enum.ToObject(EnumType, lowestSetBit);
            }
        }

        private IEnumerable<TEnum> GetLongFlags(TEnum bitField)
        {
            var remainingBits = (ulong)Convert.ToInt64(bitField);
            ulong lowestSetBit;

            while (remainingBits != 0ul)
            {
                lowestSetBit = remainingBits & ~(remainingBits - 1);
                remainingBits = remainingBits & (remainingBits - 1);

                yield return (TEnum)Enum.ToObject(EnumType, (long)lowestSetBit);
            }
        }

        private IEnumerable<TEnum> GetULongFlags(TEnum bitField)
        {
            ulong remainingBits = Convert.ToUInt64(bitField);
            ulong lowestSetBit;

            while (remainingBits != 0ul)
            {
                lowestSetBit = remainingBits & ~(remainingBits - 1);
                remainingBits = remainingBits & (remainingBits - 1);

                yield return (TEnum)Enum.ToObject(EnumType, lowestSetBit);
            }
        }

        private IEnumerable<TEnum> LoadValues()
        {
            return Enum.GetValues(EnumType).Cast<TEnum>();
        }

        private Tuple<Dictionary<string, TEnum>, Dictionary<Type, Dictionary<TEnum, string>>, Dictionary<TEnum, HashSet<Type>>> LoadStringValues()
        {
            var stringToEnumValue = new Dictionary<string, TEnum>();
            var enumValueToString = new Dictionary<Type, Dictionary<TEnum, string>>();
            var hasAttribute = new Dictionary<TEnum, HashSet<Type>>();

            FieldInfo[] enumFields = EnumType.GetFields(BindingFlags.Static | BindingFlags.Public);
            if (!enumFields.Any(x => x.GetCustomAttributes<EnumStringValueAttribute>().Any()))
                return Tuple.Create(stringToEnumValue, enumValueToString, hasAttribute);

            //load attributes on all enum values
            foreach (FieldInfo valueMember in enumFields)
            {
                var enumValue = (TEnum)Enum.Parse(EnumType, valueMember.Name);
                IEnumerable<EnumStringValueAttribute> attributes = valueMember.GetCustomAttributes<EnumStringValueAttribute>();

                foreach (var attr in attributes)
                {
                    if (!enumValueToString.ContainsKey(attr.GetType()))
                        enumValueToString.Add(attr.GetType(), new Dictionary<TEnum, string>());

                    hasAttribute.AddToValueCollection(enumValue, attr.GetType());
                    enumValueToString[attr.GetType()].Add(enumValue, attr.Value);

                    //check if an enum string matches an actual enum - need to prevent this being done
                    //because it will break conversions to/from enums
                    if (Enum.TryParse(attr.Value, true, out TEnum actualEnum) && !enumValue.Equals(actualEnum))
                    {
                        throw new InvalidOperationException("String " + attr.Value + " directly refers to a different enum - parsing would be ambiguous");
                    }

                    if (!stringToEnumValue.ContainsKey(attr.Value))
                    {
                        //if this is the first time this string has been used, save it to the stringToEnumValue dict
                        stringToEnumValue.Add(attr.Value, enumValue);
                    }
                    else
                    {
                        //if a string has already been used make sure it refers to the same enum value
                        if (!stringToEnumValue[attr.Value].Equals(enumValue))
                        {
                            throw new InvalidOperationException(
                                $"String {attr.Value} is already registered on {stringToEnumValue[attr.Value]} in {EnumType} - it can't be set again on {enumValue}");
                        }
                    }
                }
            }

            return Tuple.Create(stringToEnumValue, enumValueToString, hasAttribute);
        }

        #endregion
    }
}
