/*
 * Body marshaller that keeps an object and its serializer settings. On each GetContent call it
 * wraps them in a new JsonContent, so serialization happens then and reflects the object's state
 * at that moment.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Autodesk.Http.Fluent.Implementation
{
    public class JsonContentMarshaller : IContentMarshaller<object>
    {
        private readonly JsonSerializerSettings _serializerSettings;

        public JsonContentMarshaller(object obj, JsonSerializerSettings serializerSettings)
        {
            Original = obj;
            _serializerSettings = serializerSettings;
        }

        public object Original { get; }

        public Task<HttpContent> GetContent(CancellationToken ct)
        {
            return Task.FromResult<HttpContent>(new JsonContent(Original, _serializerSettings));
        }
    }
}
