/*
 * Connects the JSON:API document reader and writer to Newtonsoft.Json, so a JsonSerializer can
 * read and write ApiDocument values, including derived types.
 */
using System;
using System.Reflection;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;

namespace Autodesk.JsonApi.Serialization
{
    public class DocumentJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var jsonApiWriter = new JsonApiWriter(writer);
            // A null value writes nothing at all, not even a JSON null token.
            if (value != null)
            {
                jsonApiWriter.WriteDocument((ApiDocument) value);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            var jsonApiReader = new JsonApiReader(reader);
            // Parsing starts from the reader's current token, which is already StartObject when
            // Newtonsoft calls a converter.
            return jsonApiReader.ReadJsonApi();
        }

        public override bool CanConvert(Type objectType)
        {
            // The assignability check accepts ApiDocument and any type derived from it.
            return typeof(ApiDocument).GetTypeInfo().IsAssignableFrom(objectType.GetTypeInfo());
        }
    }
}
