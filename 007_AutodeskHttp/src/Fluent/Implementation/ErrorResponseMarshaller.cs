using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// Marshalls a http response to a typed response a client of this service could understand.
    /// Unsuccessful responses throw the exception produced by the context's exception marshaller, if one is set
    /// </summary>
    /// <typeparam name="TOutput">The typed response produced from an http response for some Marshaller IRestResponseMarshaller implementation</typeparam>
    public abstract class ErrorResponseMarshaller<TOutput> : IRestResponseMarshaller where TOutput : RestResponse
    {
        // IRestResponseMarshaller.MarshalAsync()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public async Task<RestResponse> MarshalAsync(IRestClientContext context, HttpResponseMessage input, CancellationToken ct)
        {
            var exceptionMarshaller = context.GetPropertyObject<IExceptionMarshaller>(RestContextPropertyConstants.ExceptionMarshallerPropertyName);
            if (exceptionMarshaller.HasValue && !input.IsSuccessStatusCode)
            {
                var exception = await exceptionMarshaller.Value.GetException(input).ConfigureAwait(false);
                if (exception != null)
                {
                    throw exception;
                }
            }

            var response = Activator.CreateInstance<TOutput>();
            response.StatusCode = input.StatusCode;
            response.ReasonPhrase = input.ReasonPhrase;

            if (input.Content != null)
            {
                foreach (var header in input.Content.Headers)
                {
                    response.Headers[header.Key] = string.Join(",", header.Value);
                }
            }

            foreach (var header in input.Headers)
            {
                response.Headers[header.Key] = string.Join(",", header.Value);
            }

            this.MarshalHeaders(response, input);

            if (input.StatusCode != System.Net.HttpStatusCode.NotModified
                && input.StatusCode != System.Net.HttpStatusCode.NoContent
                && input.Content != null && (input.Content.Headers.ContentLength ?? 1) > 0L)
            { // RFC 7231, Http1.1 spec - http response code 204/304 specifies message body empty
                await this.MarshalAsync(response, input, ct).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>
        /// abstract method for marshalling a response body into an output value
        /// </summary>
        /// <param name="output"></param>
        /// <param name="input"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        protected abstract Task MarshalAsync(TOutput output, HttpResponseMessage input, CancellationToken ct);

        /// <summary>
        /// marshals the headers from an output type to an http response message
        /// </summary>
        /// <param name="output"></param>
        /// <param name="input"></param>
        protected virtual void MarshalHeaders(TOutput output, HttpResponseMessage input)
        {

        }
    }
}
