/*
 * Turns the parts gathered by a fluent request builder into an HttpRequestMessage. It adds
 * headers, then the body and its content headers, then the URL built from the pipeline's host, the
 * path items and the query values, and finally the method. It also stores the builder's exception
 * marshaller in the context's properties and supplies the builder's request name when that name
 * isn't blank.
 */
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Collections;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.Fluent.Implementation
{
    public class RequestMarshaller : RequestMarshallerBase
    {
        private readonly IRequestParts builder;

        public RequestMarshaller(IRequestParts builder)
        {
            this.builder = builder;
        }

        public override async Task<HttpRequestMessage> MarshalAsync(IRestClientContext context, RestRequest input, CancellationToken ct)
        {
            var requestMessage = new HttpRequestMessage();

            AddHeaders(context, input, requestMessage);

            if (builder.ContentMarshaller != null)
            {
                // The form fields listed as signing overrides are replaced with the signer's
                // payload value before the content is produced, so GetContent sees the signed
                // values; if the content marshaller doesn't implement IFormParametersOverride, the
                // cast throws.
                if (builder.FormSigningOverrides.Any() && context.RequestContext.Signer != null)
                {
                    var auth = await context.RequestContext.Signer.SignAsPayload(context, ct).ConfigureAwait(false);

                    // With no signature value, the form fields stay as supplied.
                    if (auth.HasValue)
                    {
                        foreach (var key in builder.FormSigningOverrides)
                        {
                            ((IFormParametersOverride)builder.ContentMarshaller).OverrideKey(key, auth.Value);
                        }                        
                    }
                }              

                // Content headers can only be set once the content exists; the builder's values
                // replace any that the content set itself, such as StringContent's default content
                // type.
                requestMessage.Content = await builder.ContentMarshaller.GetContent(ct).ConfigureAwait(false);

                if (builder.ContentLength.HasValue)
                    requestMessage.Content.Headers.ContentLength = builder.ContentLength.Value;
                if (builder.ContentMd5 != null)
                    requestMessage.Content.Headers.ContentMD5 = builder.ContentMd5;
                if (builder.ContentType != null)
                    requestMessage.Content.Headers.ContentType = builder.ContentType;
                if (builder.ContentRange != null)
                    requestMessage.Content.Headers.ContentRange = builder.ContentRange;
                if (builder.ContentDisposition != null)
                    requestMessage.Content.Headers.ContentDisposition = builder.ContentDisposition;
                // Encodings are appended to any the content already lists.
                if (builder.ContentEncoding != null)
                    foreach (string encoding in builder.ContentEncoding)
                        requestMessage.Content.Headers.ContentEncoding.Add(encoding);
            }

            if (builder.ExceptionMarshaller != null)
            {
                context.Properties[RestContextPropertyConstants.ExceptionMarshallerPropertyName] = builder.ExceptionMarshaller;
            }

            var urlBuilder = new UriStringBuilder(context.Pipeline.Options.Host);

            urlBuilder.PathComponents.AddRange(builder.PathItems);

            // Keys whose value list is null are skipped; a key with several values gets each one
            // added separately.
            foreach (var kvp in builder.QueryValues.Where(kvp => kvp.Value != null))
            {
                foreach (var subValue in kvp.Value)
                {
                    urlBuilder.QueryComponents.AddToValueCollection(kvp.Key, subValue);
                }
            }

            requestMessage.RequestUri = urlBuilder.ToUri();
            requestMessage.Method = builder.Method;

            return requestMessage;
        }

        public override Task<string> GetRequestName(IRestClientContext context, RestRequest request, CancellationToken ct)
        {
            // A whitespace-only name counts as absent and yields null.
            if (!string.IsNullOrWhiteSpace(builder.RequestName))
                return Task.FromResult(builder.RequestName);

            return Task.FromResult<string>(null);
        }
    }
}
