/*
 * Adapts a synchronous delegate to the asynchronous content interface. The delegate runs on every
 * GetContent call, its result is returned as a completed task, and the cancellation token is not
 * used.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent.Implementation
{
    public class SyncDelegateContentMarshaller : IContentMarshaller
    {
        private readonly Func<HttpContent> getContent;

        public SyncDelegateContentMarshaller(Func<HttpContent> getContent)
        {
            this.getContent = getContent;
        }

        public Task<HttpContent> GetContent(CancellationToken ct)
        {
            return Task.FromResult(getContent());
        }
    }
}
