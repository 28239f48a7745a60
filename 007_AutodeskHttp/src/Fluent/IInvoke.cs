using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// Specifies the 'invocation' part of a <see cref="IFluentRestClient"/> call: to send an outbound request and get an inbound response.
	/// Within this fluent route, there are options to set the signing behavior, set maximum request timeouts, to set outbound headers and to
	/// specify the specific outcome of the REST call. 
	/// </summary>
	/// <example>
	///	For example, to perform a fluent call an API that has outbound HTTP payloads that are FORM values, and has inbound HTTP <see cref="ContentType.JsonContentType"/> payload,
	///	you may use the following code:
	///
	///	<code>
	///		fluentRestClient.BuildRequest("my-request")
	///		.POST.AddPathFragment("v2")
	///			.AddPathFragment("endpoint")
	///			.QueryItem("order", "desc")
	///		.SendingFormBody(new Dictionary&lt;string, string&gt;()
	///		{
	///			{ "q", "my query" },
	///			{ "redirect", "true" }
	///		}).WithSigner(new InvalidOAuth2Signer())
	///		.WithExceptionOnFailure(async res =>
	///		{
	///			... custom code here to convert a response to an exception ...
	///			return new ApiException(apiError, innerException);
	///		}).GetResponseAsync&lt;List&lt;Result&gt;&gt;();
	///	</code>
	///
	///	In this example, there is a <see cref="https://apiserver.example/v2/endpoint?order=desc"/> that the REST call is sent to. When a <see cref="HttpStatusCode"/>
	///	that is not considered a success code is returned from the remote server, the response body will be evaluated to determine if there is a thrown C# exception that should be thrown.
	///	The API is a FORM API that accepts form values as body parameters and responds with a <see cref="ContentType.JsonContentType"/>, attempting to marshal the <see cref="JsonResponse{T}"/> with
	///	a <see cref="StatusCodeRange.Success2XX"/> as a <see cref="List{T}"/> of type <c>Results</c>.
	/// </example>
	public interface IInvoke
	{
		/// <summary>
		/// Sets a key/value pair header as a singular value, appended in the request headers
		/// </summary>
		IInvoke WithHeader(string header, string value);
		/// <summary>
		/// Sets a key/value pair header as a singular value, appended in the request headers
		/// </summary>
		IInvoke WithHeader(string header, long? value);
		/// <summary>
		/// Sets a key/value pair header as a singular value, appended in the request headers
		/// </summary>
		IInvoke WithHeader(string header, int? value);
		/// <summary>
		/// Sets a key/value pair header as a singular value, appended in the request headers
		/// </summary>
		IInvoke WithHeader(string header, bool? value);
		/// <summary>
		/// Sets a key/value pair header as a singular value, appended in the request headers
		/// </summary>
		IInvoke WithHeader(string header, Guid? value);
		/// <summary>
		/// Sets a key/value pair header as a singular value, appended in the request headers
		/// </summary>
		IInvoke WithEnumHeader<T>(string header, T? value) where T : struct, IConvertible; // equivalent to enum constraint
		/// <summary>
		/// Sets the content length outbound <see cref="RestRequest"/> header
		/// </summary>
		IInvoke WithContentLength(long? value);
		/// <summary>
		/// Sets the content md5 outbound <see cref="RestRequest"/> header
		/// </summary>
		IInvoke WithContentMd5(byte[] value);
		/// <summary>
		/// Sets the content type outbound <see cref="RestRequest"/> header
		/// </summary>
		IInvoke WithContentType(MediaTypeHeaderValue value);
		/// <summary>
		/// Sets the content range outbound <see cref="RestRequest"/> header
		/// </summary>
		IInvoke WithContentRange(ContentRangeHeaderValue value);
		/// <summary>
		/// Sets the content encoding header outbound <see cref="RestRequest"/> header
		/// </summary>
		IInvoke WithContentEncoding(string value);
		/// <summary>
		/// Sets the content disposition outbound <see cref="RestRequest"/> header
		/// </summary>
		IInvoke WithContentDisposition(ContentDispositionHeaderValue value);
		/// <summary>
		/// Marshals an inbound <see cref="RestResponse"/> into a <see cref="FluentRestException"/> subclass that will be thrown by the parent <see cref="RestClient"/>
		/// when a non-<see cref="HttpStatusCode.Success"/> status code is returned. If no <see cref="IExceptionMarshaller"/> is returned or if the marshalling code
		/// returns <code>null</code>, the default marshaller
		///	is used instead.
		/// </summary>
		/// <param name="exceptionMarshaller">The exception marshaller object that contains instructions for marshalling an inbound <see cref="RestResponse"/> to a thrown exception</param>
		///	<returns>An exception to throw based on the inbound response object</returns>
		IInvoke WithExceptionOnFailure(IExceptionMarshaller exceptionMarshaller);

		/// <summary>
		/// Marshals an inbound <see cref="RestResponse"/> into a <see cref="FluentRestException"/> subclass that will be thrown by the parent <see cref="RestClient"/>
		/// when a non-<see cref="HttpStatusCode.Success"/> status code is returned. If no <see cref="IExceptionMarshaller"/> is returned or if the marshalling code
		/// returns <code>null</code>, the default marshaller
		///	is used instead.
		/// </summary>
		/// <param name="exceptionMarshaller">A synchronous method for marshalling exceptions</param>
		IInvoke WithExceptionOnFailure(Func<HttpResponseMessage, FluentRestException> exceptionMarshaller);

		/// <summary>
		/// Marshals an inbound <see cref="RestResponse"/> into a <see cref="FluentRestException"/> subclass that will be thrown by the parent <see cref="RestClient"/>
		/// when a non-<see cref="HttpStatusCode.Success"/> status code is returned. If no <see cref="IExceptionMarshaller"/> is returned or if the marshalling code
		/// returns <code>null</code>, the default marshaller
		///	is used instead.
		/// </summary>
		/// <param name="exceptionMarshaller">An asynchronous callback for marshalling exceptions.</param>
		IInvoke WithExceptionOnFailure(Func<HttpResponseMessage, Task<FluentRestException>> exceptionMarshaller);

		/// <summary>
		/// Signs the outbound <see cref="HttpRequestMessage"/> after an outbound <see cref="HttpContent"/> has been built by the <see cref="IRestRequestMarshaller"/> on the
		/// <see cref="RestClient"/> is set by <see cref="IExtendableFluentRestClient.SendAsync{TResponse}(RestRequest,IRestRequestSigner,IRestRequestMarshaller,IRestResponseMarshaller,CancellationToken,Nullable{TimeSpan})"/>. If not specified, the
		/// <see cref="IFluentRestClient" /> implementation must supply an <see cref="IRestRequestSigner"/> to the underlying <see cref="IRestRequestClientPipeline"/>
		/// </summary>
		/// <remarks>
		/// Some services require that additional methods than just headers are required to transmit signing payloads, e.g., if a form body must be transmitted to calculate a signature, the outbound payload will
		/// be folded in with the outbound request after (since the signing process must have a form body already constructed). To perform additional form value append actions, see <see cref="SendingBody(System.Threading.Tasks.Func{System.Threading.CancellationToken,System.Threading.Tasks.Task{System.Net.Http.HttpContent}})"/>.
		/// </remarks>
		IInvoke WithSigner(IRestRequestSigner signer);

		/// <summary>
		/// Specifies a timeout that indicates the maximum length an outbound request should take before failing out with a <see cref="TaskCanceledException"/>. This timeout superseeds all other timeouts initiated
		/// from any <see cref="RestClientOptions"/> or <see cref="AuthorizationOptions"/>.
		/// </summary>
		IInvoke WithRequestTimeout(TimeSpan? timeout);
		
		/// <summary>
		/// Appends additional properties to the Http request mesage similar to the Http request <a href="https://developer.mozilla.org/en-US/docs/Web/API/XMLHttpRequest/responseType">responseType</a>
		/// </summary>
		IInvoke WithProperties(IDictionary<string, object> properties);

		/// <summary>
		/// In order to have payloads post-signed (so that the form body is signed before appending to the form), this will force the processor to sign the
		/// request when the REST call is about to be dispatched and fold the request into the form body
		/// </summary>
		IInvoke WithSigningPayloadAsFormParameter(string key);

		/// <summary>
		/// Builds a <see cref="HttpRequestMessage"/> using the provided <see cref="RestClient"/>, performs an inside <paramref name="cancellationToken"/> associated
		/// async send call to remote endpoints, processes resulting remote responses based on HTTP methods and deserializes the remote response
		/// </summary>
		/// <typeparam name="T">Sets the Rest Response to be a JSON Payload that deserializes into a <c>T</c></typeparam>
		Task<JsonResponse<T>> GetResponseAsync<T>(CancellationToken cancellationToken = default);

		Task<JsonResponse<T>> GetResponseAsync<T>(JsonResponseMarshaller<T> marshaller, CancellationToken cancellationToken = default);

		Task<JsonResponse<TMessage>> GetResponseAsync<TMessage, TMarshaller>(CancellationToken cancellationToken = default) where TMarshaller : JsonResponseMarshaller<TMessage>, new();

		Task<StringResponse> GetResponseAsStringAsync(CancellationToken cancellationToken = default);

		Task<StringResponse> GetResponseAsStringAsync(StringResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default);

		Task<StreamResponse> GetResponseAsStreamAsync(CancellationToken cancellationToken = default);

		Task<StreamResponse> GetResponseAsStreamAsync(StreamResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default);

		Task<EmptyResponse> SendAsync(CancellationToken cancellationToken = default);

		Task<EmptyResponse> SendAsync(EmptyResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default);

		Task<EmptyResponse> SendAsync<TMarshaller>(CancellationToken cancellationToken = default) where TMarshaller : EmptyResponseMarshaller, new();

		Task<TResponse> SendAsync<TResponse>(IRestResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default) where TResponse : RestResponse, new();
	}
}
