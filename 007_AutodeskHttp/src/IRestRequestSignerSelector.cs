/*
 * Picks a request signer from a pipeline and authorization options.
 */
using Autodesk.Http.Pipeline;

namespace Autodesk.Http
{
	public interface IRestRequestSignerSelector
	{
		IRestRequestSigner SelectSigner(IRestClientPipeline pipeline, AuthorizationOptions options);
	}
}
