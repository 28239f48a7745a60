/*
 * Fills a JsonApiResponse by parsing the response body as a JsonApi document with the serializer
 * settings given at construction.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;
using Newtonsoft.Json;

namespace Autodesk.Http.JsonApi
{
    /// <summary>
    /// Reads the body of a response into <see cref="JsonApiResponse.Document"/>.
    /// </summary>
    public class JsonApiResponseMarshaller : ErrorResponseMarshaller<JsonApiResponse>
    {
        private readonly JsonSerializerSettings _serializerSettings;

        public JsonApiResponseMarshaller(JsonSerializerSettings serializerSettings)
        {
            _serializerSettings = serializerSettings;
        }

        protected override async Task MarshalAsync(JsonApiResponse output, HttpResponseMessage input, CancellationToken ct)
        {
            var stream = await input.Content.ReadAsStreamAsync(ct).ConfigureAwait(false);
            // Read disposes its reader, which also closes this stream once the document is parsed.
            output.Document = JsonApiSerialization.Read(stream, _serializerSettings);
        }
    }
}
