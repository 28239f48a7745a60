/*
 * Extends EnumHelper with a map from each enum value to the Id of its EventIdAttribute. The map is
 * built lazily on the first GetId call by reflecting over the enum's public static fields, and a
 * single field without the attribute makes the whole load throw.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.Extensions
{
    internal class EventIdEnumHelper<TEnum> : EnumHelper<TEnum> where TEnum : struct
    {
        private readonly Lazy<Dictionary<TEnum, int>> _intEnumPairs;

        public EventIdEnumHelper()
        {
            _intEnumPairs = new Lazy<Dictionary<TEnum, int>>(LoadEventIdValues);
        }

        public int GetId(TEnum value)
        {
            // The dictionary indexer throws KeyNotFoundException for a value not declared in the
            // enum, such as a combination of flags.
            return _intEnumPairs.Value[value];
        }

        private Dictionary<TEnum, int> LoadEventIdValues()
        {
            Dictionary<TEnum, int> enumValueToInt = new Dictionary<TEnum, int>();

            FieldInfo[] enumFields = EnumType.GetFields(BindingFlags.Static | BindingFlags.Public);

            //load attributes on all enum values
            foreach (FieldInfo valueMember in enumFields)
            {
                var enumValue = (TEnum)Enum.Parse(EnumType, valueMember.Name);
                // SingleOrMaybe gives empty for no attribute, while two or more make
                // SingleOrDefault throw.
                Maybe<EventIdAttribute> attributes = valueMember.GetCustomAttributes<EventIdAttribute>().SingleOrMaybe();

                if (attributes.HasNoValue)
                {
                    throw new InvalidOperationException("Not all enum entries are marked with EventIdAttribute and therefore event ID cannot be inferred");
                }

                // Assignment rather than Add, so alias names sharing one value overwrite instead
                // of throwing.
                enumValueToInt[enumValue] = attributes.Value.Id;
            }

            return enumValueToInt;
        }
    }
}
