/*
 * Turns an HTTP response body into an object with Newtonsoft.Json and the injected settings, for
 * the base response marshaller to place on the response; only content whose media type equals
 * application/json is accepted.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Newtonsoft.Json;

namespace Autodesk.Http.Reflection;
public class ReflectedJsonResponseMarshaller : ReflectedResponseMarshaller
{
    public ReflectedJsonResponseMarshaller(JsonSerializerSettings settings)
    {
        Check.IsNotNull(settings, nameof(JsonSerializerSettings));

        SerializerSettings = settings;
    }

    public JsonSerializerSettings SerializerSettings { get; }

    protected override bool CanDeserialize(HttpResponseMessage response)
    {
        // The base check runs first, so ContentType is known to be non-null before its MediaType
        // is read.
        return base.CanDeserialize(response) &&
               response.Content.Headers.ContentType.MediaType == MediaTypes.ApplicationJson;
    }

    protected override async Task<object> DeserializeObjectAsync(
        IRestClientContext context,
        Type typeToCreate)
    {
        var response = context.ResponseContext.HttpResponse;

        var str = await response.Content.ReadAsStringAsync()
            .ConfigureAwait(false);
        var responseObject = JsonConvert.DeserializeObject(str, typeToCreate, SerializerSettings);
        return responseObject;
    }
}
