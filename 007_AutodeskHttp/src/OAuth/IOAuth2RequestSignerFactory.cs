/*
 * Creates an OAuth2 request signer for a given client pipeline.
 */
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.OAuth;

public interface IOAuth2RequestSignerFactory
{
    IRestRequestSigner Create(IRestClientPipeline pipeline);
}
