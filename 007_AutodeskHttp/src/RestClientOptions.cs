namespace Autodesk.Http;

/// <summary>
/// Configuration options that determine how the <see cref="IRestClientPipeline"/> is being built, along with the means
/// by which a set of <see cref="Credentials"/> would be used (if so configured)
/// </summary>
public class RestClientOptions : PipelineOptions
{
    /// <summary>
    /// When defined, the set of <see cref="Credentials"/> to inject into requests as they're executed through the pipeline.
    /// </summary>
    /// <remarks>
    /// Note: If not explicitly provided, credentials will not be included.
    /// </remarks>
    public AuthorizationOptions Authorization { get; set; } = new AuthorizationOptions();
}
