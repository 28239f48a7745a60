/*
 * Serializes a JsonApi document to UTF-8 bytes once, at construction, and sends them as a request
 * body labelled with the JsonApi media type.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;

namespace Autodesk.Http.JsonApi
{
    /// <summary>
    /// A request body holding a JsonApi document.
    /// </summary>
    public class JsonApiContent : ByteArrayContent
    {
        public const string MediaType = "application/vnd.api+json";

        public JsonApiContent(ApiDocument document, JsonSerializerSettings serializerSettings)
            : base(JsonApiSerialization.Write(document, serializerSettings))
        {
            Headers.ContentType = new MediaTypeHeaderValue(MediaType);
        }
    }
}
