/*
 * Creates an OAuth2 manager bound to a given client pipeline.
 */
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.OAuth;

public interface IOAuth2ManagerFactory
{
    IOAuth2Manager Create(IRestClientPipeline pipeline);
}
