using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http
{
	/// <summary>
	/// Provides a signing component for outbound requests from a <see cref="RestClient" />
	/// </summary>
	/// <remarks>
	/// Since signing can be performed in a number of different ways, different methods are provided for each style of signing (whether that's a header, payload, or custom method)
	/// </remarks>
	public interface IRestRequestSigner
	{
		/// <summary>
		/// Performs signing via an <see cref="AuthenticationHeaderValue"/>
		/// </summary>
		/// <returns>A <see cref="Maybe{T}"/> signing header, meaning it may not have a return if no signing should be performed</returns>
		Task<Maybe<AuthenticationHeaderValue>> SignAsHeader(IRestClientContext context, CancellationToken cancellationToken);

		/// <summary>
		/// Performs signing via a string payload
		/// </summary>
		/// <returns>A <see cref="Maybe{T}"/>, string payload to append as a form body parameter (key being "signature")</returns>
		Task<Maybe<string>> SignAsPayload(IRestClientContext context, CancellationToken cancellationToken);

		/// <summary>
		/// Performs signing on a custom basis - for example, if additional headers are needed to be added for signing, or signing should be
		/// performed while constructing the request URL.
		/// </summary>
		/// <returns>A <see cref="Maybe{T}" /> of the specific type of return required</returns>
		Task<Maybe<T>> SignAsCustom<T>(IRestClientContext context, CancellationToken cancellationToken) where T : class;

		void InvalidateSigning(IRestClientContext context);
	}
}
