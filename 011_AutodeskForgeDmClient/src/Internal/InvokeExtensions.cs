/*
 * Fluent helpers that finish a Forge DM HTTP request and send it. Every sender applies the
 * request's properties and standard headers from a BaseRequest. Each also installs a
 * JsonApiExceptionMarshaller for failed responses and picks a response marshaller by result type.
 * The JSON API senders also add an Accept header of application/vnd.api+json; the form sender does
 * not. The senders differ only in the body (none, a JSON API document or form fields) and in how
 * the response becomes a result.
 */
namespace Autodesk.Forge.Dm.Client.Internal
{
    using Autodesk.Extensions;
    using Autodesk.Forge.Dm.Client.Entities.Requests;
    using Autodesk.Forge.Dm.Client.Entities.Responses;
    using Autodesk.Http;
    using Autodesk.Http.Fluent;
    using Autodesk.Http.Fluent.Implementation;
    using Autodesk.Http.JsonApi;
    using Autodesk.JsonApi.Model;
    using Newtonsoft.Json;

    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public static class InvokeExtensions
    {
        /// <summary>
        /// A null baseRequest leaves the invoker unchanged, while a null invoke fails the check.
        /// </summary>
        public static IInvoke WithStandardForgeDmHeaders(this IInvoke invoke, BaseRequest baseRequest)
        {
            Check.IsNotNull(invoke, nameof(invoke));

            IInvoke result = invoke;

            if (baseRequest != null)
            {
                // All three headers are added whenever baseRequest is present, whether or not
                // their values are set.
                result = result
                            .WithHeader(Client.Constants.RequestIdHeader, baseRequest.RequestId)
                            .WithHeader(Client.Constants.ImpersonatedUserIdHeader, baseRequest.ImpersonatedUserId)
                            .WithHeader(Client.Constants.ImpersonatedClientIdHeader, baseRequest.ImpersonatedClientId); // it can be null but we should set this anyway

                if (baseRequest.IgnoreImpersonatedUserIdOnCaching)
                {
                    // This header is sent only when the flag is true, with the value 1.
                    result = result.WithHeader(Client.Constants.IgnoreImpersonatedUserIdOnCachingHeader, 1);
                }
            }

            return result;
        }

        private static IInvoke SendingJsonApiBody(this IContent invoker, ApiDocument document, JsonSerializerSettings serializerSettings)
        {
            // The body is passed as a factory delegate that creates a new JsonApiContent from the
            // document and settings each time it is invoked.
            return invoker.SendingBody(() => new JsonApiContent(document, serializerSettings));
        }

        /// <summary>
        /// The typed result comes from GenericJsonApiResponseMarshaller&lt;T&gt;, hence the new()
        /// constraint on T. A null baseRequest yields null properties and no standard headers.
        /// </summary>
        public static async Task<T> GetJsonApi<T>(this IContent invoker, BaseRequest baseRequest, JsonSerializerSettings serializerSettings, CancellationToken ctx) where T : JsonApiResponse, new()
        {
            T response = await invoker
                    .SendingNoBody
                        .WithProperties(baseRequest?.Properties)
                        .WithStandardForgeDmHeaders(baseRequest)
                        .WithHeader(Autodesk.Http.HeaderNames.Accept, "application/vnd.api+json")
                        .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                        .SendAsync<T>(new GenericJsonApiResponseMarshaller<T>(serializerSettings), ctx)
                        .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Untyped variant: every argument is optional, and the result is the generic
        /// JsonApiResponse from JsonApiResponseMarshaller.
        /// </summary>
        public static async Task<JsonApiResponse> GetJsonApi(this IContent invoker, BaseRequest baseRequest = null, JsonSerializerSettings serializerSettings = null, CancellationToken ctx = default)
        {
            JsonApiResponse response = await invoker
                    .SendingNoBody
                        .WithProperties(baseRequest?.Properties)
                        .WithStandardForgeDmHeaders(baseRequest)
                        .WithHeader(Autodesk.Http.HeaderNames.Accept, "application/vnd.api+json")
                        .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                        .SendAsync(new JsonApiResponseMarshaller(serializerSettings), ctx)
                        .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Same bodiless pipeline as GetJsonApi, but ExportJobStatusResponseMarshaller reads the
        /// response into a GetJobResponse.
        /// </summary>
        public static async Task<GetJobResponse> GetExportJobStatusResponse(this IContent invoker, BaseRequest baseRequest, JsonSerializerSettings serializerSettings, CancellationToken ctx)
        {
            GetJobResponse response = await invoker
                    .SendingNoBody
                    .WithProperties(baseRequest?.Properties)
                    .WithStandardForgeDmHeaders(baseRequest)
                    .WithHeader(Autodesk.Http.HeaderNames.Accept, "application/vnd.api+json")
                    .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                    .SendAsync<GetJobResponse>(new ExportJobStatusResponseMarshaller(serializerSettings), ctx)
                    .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sends the document as the JSON API body and returns the untyped JsonApiResponse; the
        /// typed overload below differs only in its marshaller.
        /// </summary>
        public static async Task<JsonApiResponse> SendAsJsonApi(this IContent invoker, BaseRequest baseRequest, ApiDocument body, JsonSerializerSettings serializerSettings, CancellationToken ctx)
        {
            JsonApiResponse response = await invoker
                    .SendingJsonApiBody(body, serializerSettings)
                        .WithProperties(baseRequest?.Properties)
                        .WithStandardForgeDmHeaders(baseRequest)
                        .WithHeader(Autodesk.Http.HeaderNames.Accept, "application/vnd.api+json")
                        .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                        .SendAsync(new JsonApiResponseMarshaller(serializerSettings), ctx)
                        .ConfigureAwait(false);

            return response;
        }

        public static async Task<T> SendAsJsonApi<T>(this IContent invoker, BaseRequest baseRequest, ApiDocument body, JsonSerializerSettings serializerSettings, CancellationToken ctx) where T : JsonApiResponse, new()
        {
            T response = await invoker
                    .SendingJsonApiBody(body, serializerSettings)
                        .WithProperties(baseRequest?.Properties)
                        .WithStandardForgeDmHeaders(baseRequest)
                        .WithHeader(Autodesk.Http.HeaderNames.Accept, "application/vnd.api+json")
                        .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                        .SendAsync<T>(new GenericJsonApiResponseMarshaller<T>(serializerSettings), ctx)
                        .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sends a JSON API body but reads the reply with EmptyResponseMarshaller, which takes no
        /// serializer settings; the settings still drive the error marshaller.
        /// </summary>
        public static async Task<EmptyResponse> SendAsJsonApiEmptyResponse(this IContent invoker, BaseRequest baseRequest, ApiDocument body, JsonSerializerSettings serializerSettings, CancellationToken ctx)
        {
            EmptyResponse response = await invoker
                    .SendingJsonApiBody(body, serializerSettings)
                        .WithProperties(baseRequest?.Properties)
                        .WithStandardForgeDmHeaders(baseRequest)
                        .WithHeader(Autodesk.Http.HeaderNames.Accept, "application/vnd.api+json")
                        .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                        .SendAsync(new EmptyResponseMarshaller(), ctx)
                        .ConfigureAwait(false);

            return response;
        }

        public static async Task<StreamResponse> SendAsFormDataStreamingResponse(this IContent invoker, BaseRequest baseRequest, Dictionary<string, string> formParameters, JsonSerializerSettings serializerSettings, CancellationToken ctx)
        {
            StreamResponse response = await invoker
                    .SendingFormBody(formParameters)
                    .WithSigningPayloadAsFormParameter("access-token")
                        .WithProperties(baseRequest?.Properties)
                        .WithStandardForgeDmHeaders(baseRequest)
                        .WithExceptionOnFailure(new JsonApiExceptionMarshaller(serializerSettings))
                        .SendAsync<StreamResponse>(new StreamResponseMarshaller(), ctx)
                        .ConfigureAwait(false);

            return response;
        }
    }
}
