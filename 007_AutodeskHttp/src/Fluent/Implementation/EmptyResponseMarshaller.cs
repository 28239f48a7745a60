using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Fluent;
using Autodesk.Http.Pipeline;
using Newtonsoft.Json.Serialization;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// A marshaller for marshalling an empty
    /// HttpResponseMessage to an EmptyResponse 
    /// </summary>
    public class EmptyResponseMarshaller : ErrorResponseMarshaller<EmptyResponse>
    {
        // ErrorResponseMarshaller.MarshalAsync()
        protected override Task MarshalAsync(EmptyResponse output, HttpResponseMessage input, CancellationToken ct)
        {
            return Task.FromResult(0); // no additional work required
        }
    }
}
