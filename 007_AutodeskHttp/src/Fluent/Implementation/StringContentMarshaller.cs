/*
 * Wraps a string as request content, using the given encoding when one was supplied and
 * StringContent's default otherwise. Each GetContent call creates a new StringContent from the
 * original string, so the content can be produced again for another send.
 */
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Fluent.Implementation
{
    public class StringContentMarshaller : IContentMarshaller<string>
    {
        private readonly Maybe<Encoding> _encoding;

        public StringContentMarshaller(string str, Encoding encoding) : this(str)
        {
            _encoding = encoding;
        }

        public StringContentMarshaller(string str)
        {
            Original = str;
        }

        public string Original { get; }

        public Task<HttpContent> GetContent(CancellationToken ct = default)
        {
            return Task.FromResult<HttpContent>(_encoding.HasValue
                ? new StringContent(Original, _encoding.Value)
                : new StringContent(Original));
        }
    }
}
