using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Primitives;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Common behavior for request marshaller subtypes to leverage
    /// </summary>
    public abstract class RequestMarshallerBase : IRestRequestMarshaller
    {
        /// <summary>
        /// Marshal the entity to an HttpRequestMessage
        /// </summary>
        /// <param name="context">Request context</param>
        /// <param name="input">Entity requiring marshalling</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>The marshalled HttpRequestMessage</returns>
        public abstract Task<HttpRequestMessage> MarshalAsync(IRestClientContext context, RestRequest input, CancellationToken ct);

        /// <inheritdoc />
        public abstract Task<string> GetRequestName(IRestClientContext context, RestRequest request, CancellationToken ct);

        /// <summary>
        /// Typically an HttpRequestMessage should only include the set of headers it expects
        /// </summary>
        protected virtual void AddHeaders(IRestClientContext context, RestRequest input, HttpRequestMessage httpRequest)
        {
            foreach (var header in context.Pipeline.Options.DefaultHeaders)
            {
                if (!httpRequest.Headers.Contains(header.Key))
                {
                    httpRequest.Headers.Add(header.Key, header.Value);
                }
            }

            string productId = context.Pipeline.Options.UserAgent?.App ?? context.RuntimeContext?.CallingAssemblyName?.Name;
            string productVersion = context.Pipeline.Options.UserAgent?.Version ?? context.RuntimeContext?.CallingAssemblyName?.Version.ToString();
            if (productId != null && productVersion != null)
            {
                productId = HeaderNames.FormatProductInformation(productId);
                productVersion = HeaderNames.FormatProductInformation(productVersion);
                httpRequest.Headers.UserAgent.Add(new ProductInfoHeaderValue(productId, productVersion));
            }

            // layer on the entity request specific headers
            foreach (var header in input.Headers)
            {
                httpRequest.Headers.Add(header.Key, header.Value);
            }
        }
    }
}
