/*
 * Supplies a request body from a stream in one of two ways. Either a single fixed stream is
 * wrapped once and returned on every call, or a factory is called for each request. Only the
 * factory form can produce unread content for a repeated send.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Fluent.Implementation
{
    public class StreamContentMarshaller : IContentMarshaller 
    {
        private readonly Func<StreamContent> _inputStreamGettor;

        public StreamContentMarshaller(Stream inputStream)
        {
            Check.IsNotNull(inputStream, nameof(inputStream));
            // we can only use the provided stream once, so reuse the same stream over and over
            var reusableContent = new StreamContent(inputStream);
            _inputStreamGettor = () => reusableContent;
        }

        public StreamContentMarshaller(Func<Stream> inputStreamGettor)
        {
            Check.IsNotNull(inputStreamGettor, nameof(inputStreamGettor));
            // The factory is invoked on each GetContent call, so every send gets its own
            // StreamContent and stream.
            _inputStreamGettor = () => new StreamContent(inputStreamGettor());
        }

        public Task<HttpContent> GetContent(CancellationToken ct)
        {
            var response = _inputStreamGettor();

            return Task.FromResult<HttpContent>(response);
        }
    }
}
