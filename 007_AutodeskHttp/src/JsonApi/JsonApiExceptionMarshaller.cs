using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;

namespace Autodesk.Http.JsonApi
{
    /// <summary>
    /// Turns an unsuccessful response into a <see cref="JsonApiException"/> carrying its error document, if it has one.
    /// </summary>
    public class JsonApiExceptionMarshaller : IExceptionMarshaller
    {
        private readonly JsonSerializerSettings _serializerSettings;

        public JsonApiExceptionMarshaller(JsonSerializerSettings serializerSettings)
        {
            _serializerSettings = serializerSettings;
        }

        public async Task<FluentRestException> GetException(HttpResponseMessage http)
        {
            ApiDocument document = null;
            if (http.Content != null)
            {
                try
                {
                    document = JsonApiSerialization.Read(await http.Content.ReadAsStreamAsync().ConfigureAwait(false), _serializerSettings);
                }
                catch (Exception ex) when (ex is JsonException || ex is Autodesk.JsonApi.Serialization.JsonApiParseException || ex is InvalidOperationException || ex is InvalidCastException)
                {
                    // not a JsonApi document: the status alone describes the failure
                }
            }
            return new JsonApiException(http, document);
        }
    }
}
