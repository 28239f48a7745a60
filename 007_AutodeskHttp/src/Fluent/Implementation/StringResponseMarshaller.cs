/*
 * Reads the whole response body into a string for a string response, so the body is held in
 * memory, unlike with the stream marshaller.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent.Implementation
{
    public class StringResponseMarshaller : ErrorResponseMarshaller<StringResponse>
    {
        protected override async Task MarshalAsync(StringResponse output, HttpResponseMessage input, CancellationToken ct)
        {
            output.Body = await input.Content.ReadAsStringAsync().ConfigureAwait(false);
        }
    }
}
