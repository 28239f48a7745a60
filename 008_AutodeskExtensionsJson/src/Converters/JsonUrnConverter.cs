/*
 * Writes URN values as their string form and reads JSON strings back through Urn.FromString; the
 * default settings provider registers it.
 */
namespace Autodesk.Extensions.Json.Converters
{
    using System;
    using Autodesk.Extensions.Json;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [Obsolete("This class will be retired in a future iteration. Prefer C# 8 nullable functionality.")]
    public class JsonUrnConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            Check.IsNotNull(writer, nameof(writer));
            Check.IsNotNull(serializer, nameof(serializer));

            if (value is null)
            {
                writer.WriteNull();
                return;
            }

            // Round-tripping relies on FromString reading the text that ToString produces.
            writer.WriteValue(value.ToString());
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            // Loads the whole token first, then reads it as a string.
            var str = token.Value<string>();

            return Urn.FromString(str);
        }

        public override bool CanConvert(Type objectType)
        {
            // Exact type match, so types derived from Urn are not handled here.
            return objectType == typeof(Urn);
        }
    }
}
