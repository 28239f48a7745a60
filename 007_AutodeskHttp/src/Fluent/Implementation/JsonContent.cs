/*
 * HTTP content holding an object serialized to JSON with the given Newtonsoft settings, encoded as
 * UTF-8 and labeled application/json with charset utf-8.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace Autodesk.Http.Fluent.Implementation
{
    public class JsonContent : ByteArrayContent
    {
        /// <summary>
        /// Serialization runs inside the base constructor call, so the bytes are fixed at
        /// construction and any serializer error is thrown from here.
        /// </summary>
        public JsonContent(object objectToSerialize, JsonSerializerSettings serializerSettings)
            : base(Serialize(objectToSerialize, serializerSettings))
        {
            Headers.ContentType = new MediaTypeHeaderValue("application/json") { CharSet = Encoding.UTF8.WebName };
        }

        private static byte[] Serialize(object obj, JsonSerializerSettings serializerSettings)
        {
            var rawString = JsonConvert.SerializeObject(obj, serializerSettings);

            return Encoding.UTF8.GetBytes(rawString);
        }
    }
}
