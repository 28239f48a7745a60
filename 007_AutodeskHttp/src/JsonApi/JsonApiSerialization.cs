/*
 * Used by the JsonApi content and marshallers. Each Read or Write builds a fresh serializer from
 * the caller's settings and makes sure it has the document converter.
 */
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;

namespace Autodesk.Http.JsonApi
{
    /// <summary>
    /// Reads and writes JsonApi documents with the caller's serializer settings.
    /// </summary>
    internal static class JsonApiSerialization
    {
        private static JsonSerializer CreateSerializer(JsonSerializerSettings serializerSettings)
        {
            var serializer = JsonSerializer.CreateDefault(serializerSettings);
            // Adds the converter only when the settings did not already carry one, so it is never
            // registered twice.
            if (!serializer.Converters.OfType<DocumentJsonConverter>().Any())
            {
                serializer.Converters.Add(new DocumentJsonConverter());
            }
            return serializer;
        }

        public static ApiDocument Read(Stream stream, JsonSerializerSettings serializerSettings)
        {
            // The body is decoded as UTF-8, and disposing the reader also closes the stream.
            using (var reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8)))
            {
                return CreateSerializer(serializerSettings).Deserialize<ApiDocument>(reader);
            }
        }

        public static byte[] Write(ApiDocument document, JsonSerializerSettings serializerSettings)
        {
            using (var writer = new StringWriter())
            {
                CreateSerializer(serializerSettings).Serialize(writer, document, typeof(ApiDocument));
                // Encoding.UTF8.GetBytes writes no byte-order mark, so the body starts with the
                // JSON itself.
                return Encoding.UTF8.GetBytes(writer.ToString());
            }
        }
    }
}
