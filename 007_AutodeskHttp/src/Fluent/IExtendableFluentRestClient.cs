using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// A fluent REST client that permits outbound <see cref="RestRequest" /> items to be mutated via the provided <see cref="IRestRequestSigner" /> and <see cref="IRestRequestMarshaller" />.
	/// Inbound responses from a request can be transformed via the provided <see cref="IRestResponseMarshaller" />
	/// </summary>
	public interface IExtendableFluentRestClient : IDisposable
	{
		/// <summary>
		/// Uses the provided <see cref="IRestRequestSigner"/> signing logic to sign the outbound request of the REST call. This is different from the <see cref="IInvoke.WithSigner"/> method, as this method will
		/// not fetch the signer from the originating request based on the <see cref="RestClientOptions.AuthorizationOptions"/>. However, if no signer is specified, no signing on the outbound request will be performed
		/// (and as a result) the Http Request like may not be signed correctly.
		/// </summary>
		/// <typeparam name="TResponse">The user-defined <see cref="RestResponse"/> to serialize the response to after transmission and validation of the response by the <see cref="RestClient"/></typeparam>
		/// <param name="request">The outbound <see cref="RestRequest"/> to transmit to the <see cref="RestClientOptions.BaseUri" /></param>
		/// <param name="signer">Signs the outbound request</param>
		/// <param name="requestMarshaller">Marshals the request object into its finalized form</param>
		/// <param name="responseMarshaller">Marshals the response object from the responding <see cref="HttpResponseMessage"/> into an object to inspect</param>
		/// <param name="cancellationToken">Used to trigger cancellation of the REST call</param>
		/// <param name="requestTimeout">Indicates the timeout for the request</param>
		Task<TResponse> SendAsync<TResponse>(RestRequest request, IRestRequestSigner signer, IRestRequestMarshaller requestMarshaller, IRestResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default, TimeSpan? requestTimeout = default) where TResponse : RestResponse, new();

		/// <summary>
		/// Performs a method that begins a call chain against the target API, but also names the request so that it can have a custom signer, marshaller, or authorization fetching logic based on a signing profile.
		/// </summary>
		/// <param name="requestName">The case-insensitive name for the request</param>
		/// <returns>A <see cref="ISelectMethod"/> object to determine the Http method to use for the outbound request</returns>
		ISelectMethod BuildRequest(string requestName);
	}
}
