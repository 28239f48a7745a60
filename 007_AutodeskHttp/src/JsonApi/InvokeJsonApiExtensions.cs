using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent;

namespace Autodesk.Http.JsonApi
{
    public static class InvokeJsonApiExtensions
    {
        /// <summary>
        /// Sends the request and reads the JsonApi document of its response.
        /// </summary>
        public static Task<JsonApiResponse> SendAsync(this IInvoke invoke, JsonApiResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default)
        {
            return invoke.SendAsync<JsonApiResponse>(responseMarshaller, cancellationToken);
        }
    }
}
