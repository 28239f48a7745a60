using Autodesk.Http.Pipeline;

namespace Autodesk.Http.DevPortal;

public interface IClientFactoryPattern<out TClient>
{
    /// <summary>
    /// Creates the client for two-legged and three-legged
    /// interactions with the Autodesk APIs.
    /// </summary>
    TClient Create( RestClientOptions options, Action<IRestClientPipelineBuilder, IServiceProvider>? builds = null );

    /// <summary>
    /// Creates the client on the given request pipeline builder.
    /// </summary>
    TClient CreateBare( RestClientOptions options, IRestClientPipelineBuilder builder );
}
