/*
 * Deserializes an HTTP body as JSON straight from its stream with Newtonsoft.Json, using the
 * caller's serializer settings instead of buffering the content into a string.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Autodesk.Http
{
    public static class HttpContentExtensions
    {
        public static async Task<T> ReadAsAsync<T>(this HttpContent httpContent, JsonSerializerSettings serializerSettings)
        {
            JsonSerializer serializer = JsonSerializer.Create(serializerSettings);
            // ConfigureAwait(false) keeps the continuation off any captured synchronization
            // context.
            using (Stream stream = await httpContent.ReadAsStreamAsync().ConfigureAwait(false))
            using (JsonTextReader jsonTextReader = new JsonTextReader(new StreamReader(stream)))
            {
                return serializer.Deserialize<T>(jsonTextReader);
            }
        }
    }
}
