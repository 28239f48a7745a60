using Autodesk.Http.OAuth;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.DevPortal;

/// <summary>
/// Interface for a factory method for creating Dev Portal clients
/// </summary>
public interface IOAuth2ClientFactoryPattern<out TClient> : IClientFactoryPattern<TClient>
{
    /// <summary>
    /// Factory method for creating two-legged clients
    /// </summary>
    TClient CreateTwoLegged( RestClientOptions options, PipelineOptions oauthOptions, Action<IRestClientPipelineBuilder, IServiceProvider>? builds = null, Action<IRestClientPipelineBuilder, IServiceProvider>? oauth2Builds = null );
}
