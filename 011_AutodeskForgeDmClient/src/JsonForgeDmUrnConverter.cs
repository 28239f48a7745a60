/*
 * Newtonsoft.Json converter that stores a ForgeDmUrn as its string form and reads it back through
 * ForgeDmUrn.FromString.
 */
namespace Autodesk.Forge.Dm.Client
{
    using Autodesk.Extensions;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class JsonForgeDmUrnConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Check.IsNotNull(writer, nameof(writer));
            Check.IsNotNull(serializer, nameof(serializer));

            // A null value is written as JSON null; any other value is written through ToString,
            // which for a ForgeDmUrn gives the full URN text.
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            var href = token.Value<string>();
            // A JSON null or blank string gives a null URN, and malformed text throws
            // InvalidUrnException out of the deserializer.
            return ForgeDmUrn.FromString(href);
        }

        /// <summary>
        /// Only the exact ForgeDmUrn type matches.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(ForgeDmUrn);
        }
    }
}
