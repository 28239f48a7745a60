using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// Uses a delegate function to marshal from input type of IMarshaller to an HttpContent for a producing an httpresponsemessage to return to the user
    /// </summary>
    public class AsyncDelegateContentMarshaller : IContentMarshaller
    {
        private readonly System.Func<CancellationToken, Task<HttpContent>> getContent;

        /// <summary>
        /// Constructor for AsyncDelegateContentMarshaller
        /// </summary>
        /// <param name="getContent">the delegate function used to marshal the input type to an httpcontent</param>
        public AsyncDelegateContentMarshaller(System.Func<CancellationToken, Task<HttpContent>> getContent)
        {
            this.getContent = getContent;
        }

        // IContentMarshaller.GetContent()
        public async Task<HttpContent> GetContent(CancellationToken ct)
        {
            return await this.getContent.Invoke(ct).ConfigureAwait(false);
        }
    }
}
