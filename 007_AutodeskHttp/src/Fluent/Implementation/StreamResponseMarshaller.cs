/*
 * Hands the response body over as a stream rather than reading it into memory, which is why
 * IsBuffered is set to false; the caller reads it later.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent.Implementation
{
    public class StreamResponseMarshaller : ErrorResponseMarshaller<StreamResponse>
    {
        protected override async Task MarshalAsync(StreamResponse output, HttpResponseMessage input, CancellationToken ct)
        {
            output.Body = await input.Content.ReadAsStreamAsync().ConfigureAwait(false);
            output.IsBuffered = false;
        }
    }
}
