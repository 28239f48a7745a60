using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Newtonsoft.Json;

namespace Autodesk.Http.Reflection;
public class ReflectedJsonRequestMarshaller : ReflectedRequestMarshaller
{
    public ReflectedJsonRequestMarshaller(JsonSerializerSettings settings)
    {
        Check.IsNotNull(settings, nameof(JsonSerializerSettings));

        SerializerSettings = settings;

        AcceptedResponseTypes.Add(MediaTypes.ApplicationJson);
    }

    public JsonSerializerSettings SerializerSettings { get; }

    /// <summary>
    ///     Handle the serialization of the object here.  Only used for PUT, POST, PATCH.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="objToSerialize">The un-serialized object.</param>
    /// <param name="ct"></param>
    /// <returns></returns>
    protected override Task<HttpContent> SerializeObjectAsync(IRestClientContext context, object objToSerialize, CancellationToken ct)
    {
        //Slight optimization -- We could move these over to the class ctor if this causes a problem,  but the JsonConvert serialize
        //object seems to already have a memory cache.
        var requestResult = JsonConvert.SerializeObject(objToSerialize, SerializerSettings);
        HttpContent httpContent = new StringContent(requestResult, Encoding.UTF8, MediaTypes.ApplicationJson);
        return Task.FromResult(httpContent);
    }
}
