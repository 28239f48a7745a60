/*
 * Turns the HTTP reply to an export job status request into a RestResponse. A 303 reply becomes a
 * GetJobResponse with no document, carrying the reply's headers and the last segment of its
 * Location path as the download id. Every other status is handed to a JSON:API marshaller for
 * GetJobResponse.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Forge.Dm.Client.Entities.Responses;
using Newtonsoft.Json;
using Autodesk.Http;
using Autodesk.Http.Pipeline;

namespace Autodesk.Forge.Dm.Client.Internal
{
    /// <summary>
    /// ExportJobStatusResponseMarshaller
    /// Status code 303: Redirect to a temporary URL where the output file should be downloaded from.
    /// Status code 200: Returns job information
    /// </summary>
    public class ExportJobStatusResponseMarshaller : IRestResponseMarshaller
    {
        private readonly IRestResponseMarshaller _jsonApiResponseMarshaller;

        public ExportJobStatusResponseMarshaller(JsonSerializerSettings serializerSettings)
        {
            _jsonApiResponseMarshaller = new GenericJsonApiResponseMarshaller<GetJobResponse>(serializerSettings);
        }

        public async Task<RestResponse> MarshalAsync(IRestClientContext context, HttpResponseMessage input, CancellationToken ct)
        {
            if (input.StatusCode == HttpStatusCode.RedirectMethod)
            {
                GetJobResponse _return = new() {
                    StatusCode = input.StatusCode,
                    Document = null,
                    ReasonPhrase = input.ReasonPhrase
                };

                foreach (var h in input.Headers)
                {
                    // Multi-valued headers are joined with commas into one entry.
                    _return.Headers[h.Key] = string.Join(",", h.Value);
                }

                var redirectLocation = UriStringBuilder.ParsePath(_return.Headers[HeaderNames.Location]);
                // Last() throws if the parsed Location path has no segments.
                _return.RedirectedDownloadId = redirectLocation.Last();

                // The HTTP message is disposed here only when the response reports itself as
                // buffered.
                if (_return.IsBuffered)
                    input.Dispose();

                return _return;
            }

            // Statuses other than 303, 200 included, are parsed as a JSON:API body.
            return await _jsonApiResponseMarshaller.MarshalAsync(context, input, ct);
        }

    }
}
