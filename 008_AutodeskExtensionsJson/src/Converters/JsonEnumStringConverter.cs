/*
 * Converts enums and nullable enums to and from JSON strings. When writing, it looks up the closed
 * Enum<T> helper for the value's enum type; if the value carries a TEnumStringValue attribute, it
 * writes that attribute's string. Otherwise it hands the value to an inner StringEnumConverter,
 * whose naming strategy is copied from NamingStrategy just before each non-null write. Reading
 * loads the token as a string and parses it through Enum<T>.Parse.
 */
namespace Autodesk.Extensions.Json.Converters
{
    using System;
    using System.Reflection;
    using Autodesk.Extensions.Json;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Serialization;

    public class JsonEnumStringConverter<TEnumStringValue> : JsonConverter where TEnumStringValue : EnumStringValueAttribute
    {
        private readonly StringEnumConverter _delegatedConverter;

        public JsonEnumStringConverter()
        {
            _delegatedConverter = new StringEnumConverter();
            // Starts with the inner converter's own strategy, so an unset NamingStrategy leaves
            // the StringEnumConverter default in place.
            NamingStrategy = _delegatedConverter.NamingStrategy;
        }

        public NamingStrategy NamingStrategy { get; set; }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            Check.IsNotNull(writer, nameof(writer));
            Check.IsNotNull(serializer, nameof(serializer));

            if (value is null)
            {
                // Null is delegated without resolving any enum type.
                _delegatedConverter.WriteJson(writer, value, serializer);
                return;
            }

            // For example, with CamelCaseNamingStrategy a member without the attribute, MyValue,
            // is written as myValue.
            UpdateConverter();

            Type type = value.GetType();
            Type? nullable = Nullable.GetUnderlyingType(type);
            if (nullable is not null)
            {
                type = nullable; // enum is the underlying type of nullable
            }

            // Closes Enum<> over the enum type. The HasStringAttribute lookup needs an overload
            // taking the value's type and a Type, and any missing method falls through to the
            // inner converter.
            Type enumType = typeof(Enum<>).MakeGenericType(type);
            var hasStringAttribute = enumType.GetMethod("HasStringAttribute", new[] { value.GetType(), typeof(Type) });
            if (hasStringAttribute is not null)
            {
                var hasStrAttVal = (bool)hasStringAttribute.Invoke(null, new object[] { value, typeof(TEnumStringValue) })!; // get the result of Enum<type>.HasStrAtt(value, typeOf(AttType))
                if (hasStrAttVal)
                {
                    var toStringMethodInfo = enumType.GetMethod("ToString", new[] { value.GetType() });

                    if (toStringMethodInfo is not null)
                    {
                        var attStrMethod = toStringMethodInfo.MakeGenericMethod(typeof(TEnumStringValue));

                        writer.WriteValue((string)attStrMethod.Invoke(null, new object[] { value })!); // write out the attString for the enum
                        return;
                    }
                }
            }

            // if can't do it with attribute, use delegated
            _delegatedConverter.WriteJson(writer, value, serializer);
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            var str = token.Value<string?>();

            Type type = objectType;
            Type? nullable = Nullable.GetUnderlyingType(type);
            if (nullable is not null)
            {
                type = nullable; // enum is the underlying type of nullable
            }

            Type enumType = typeof(Enum<>).MakeGenericType(type);
            var parseMethodInfo = enumType.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public);

            // Get the actual enum value for this string
            object? enumValue;
            // Only a nullable target turns a JSON null into a null result; a non-nullable target
            // still passes the null string to Parse.
            if (nullable is not null && str is null)
            {
                enumValue = null;
            }
            else
            {
                // Returns null when no public static Parse is found on Enum<T>.
                enumValue = parseMethodInfo?.Invoke(null, new object?[] { str }); // get Enum<type>.Parse(str) 
            }

            return enumValue;
        }

        public override bool CanConvert(Type objectType)
        {
            Check.IsNotNull(objectType, nameof(objectType));

            // Accepts nullable wrappers only when the wrapped type is an enum, e.g. DayOfWeek?
            // yes, int? no.
            Type? nullable = Nullable.GetUnderlyingType(objectType);
            if (nullable is not null)
            {
                return nullable.GetTypeInfo().IsEnum;
            }

            return objectType.GetTypeInfo().IsEnum;
        }

        /// <summary>
        /// updates the delegated converter just in case the naming strategy was set after this was created
        /// </summary>
        private void UpdateConverter()
        {
            _delegatedConverter.NamingStrategy = NamingStrategy;
        }
    }

    /// <summary>
    /// Only required for Reflection where it is unknown which attribute will be used
    /// </summary>
    public class JsonEnumStringConverter : JsonEnumStringConverter<JsonEnumStringAttribute>
    {
        /// <summary>
        /// Fixes the attribute type to JsonEnumStringAttribute, giving a non-generic type with a
        /// parameterless constructor.
        /// </summary>
        public JsonEnumStringConverter()
        {
        }
    }
}
