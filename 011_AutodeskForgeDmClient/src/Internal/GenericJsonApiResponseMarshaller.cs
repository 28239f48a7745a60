/*
 * Turns an HTTP response body into a typed response object. It reads the content as a stream,
 * deserializes it into a generic ApiDocument with the supplied serializer settings, then hands
 * that document and the output object to the shared ForgeDmMapper to fill in the typed properties.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;


namespace Autodesk.Forge.Dm.Client.Internal
{
    /// <summary>
    /// T must have a parameterless constructor so an empty response object can be created and then
    /// filled by MarshalAsync.
    /// </summary>
    internal class GenericJsonApiResponseMarshaller<T> : ErrorResponseMarshaller<T> where T : JsonApiResponse, new()
    {
        private readonly JsonSerializerSettings _serializerSettings;

        public GenericJsonApiResponseMarshaller(JsonSerializerSettings serializerSettings)
        {
            _serializerSettings = serializerSettings;
        }

        protected override async Task MarshalAsync(T output, HttpResponseMessage input, CancellationToken ct)
        {
            var stream = await input.Content.ReadAsStreamAsync().ConfigureAwait(false);
            using var reader = new JsonTextReader(new StreamReader(stream));

            // CreateDefault applies any global JsonConvert.DefaultSettings first, then these
            // settings on top.
            var serializer = JsonSerializer.CreateDefault(_serializerSettings);
            var doc = (ApiDocument)serializer.Deserialize(reader, typeof(ApiDocument));

            // The mapper writes into the given output instance instead of returning a new object.
            ForgeDmMapper.Instance.Map(doc, output);
        }
    }
}
