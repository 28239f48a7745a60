using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Pipeline;
using Newtonsoft.Json.Serialization;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// A marshaller for marshalling an
    /// HttpResponseMessage to a JsonResponse 
    /// </summary>
    public class DefaultJsonResponseMarshaller<T> : JsonResponseMarshaller<T>
    {
        private readonly Newtonsoft.Json.JsonSerializerSettings serializerSettings;

        /// <summary>
        /// Constructs a DefaultJsonResponseMarshaller
        /// </summary>
        /// <param name="jsonSerializationProvider">the naming strategy determining how fields are labelled on the protocol in-wire level</param>
        public DefaultJsonResponseMarshaller(IJsonSerializationSettingsProvider jsonSerializationProvider)
        {
            Check.IsNotNull(jsonSerializationProvider, nameof(jsonSerializationProvider));
            this.serializerSettings = jsonSerializationProvider.CreateSerializerSettings(new DefaultNamingStrategy());
        }

        // JsonResponseMarshaller.MarshalAsync()
        protected override async Task MarshalAsync(JsonResponse<T> output, HttpResponseMessage input, CancellationToken ct)
        {
            output.Body = await input.Content.ReadAsAsync<T>(this.serializerSettings).ConfigureAwait(false);
        }
    }
}
