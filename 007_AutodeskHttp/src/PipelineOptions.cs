using Autodesk.Http.Pipeline;
using System;
using System.Collections.Generic;

namespace Autodesk.Http;

/// <summary>
/// Configuration options that control how the <see cref="IRestClientPipeline"/> is built and can be customised further
/// through the use of "pipeline modifiers" (see <see cref="PipelineModifiers"/>)
/// </summary>
public class PipelineOptions : HttpClientOptions
{
    /// <summary>
    /// The optional host name to set as the request origin for this pipeline.
    /// </summary>
    public UriFragment Host { get; set; }

    /// <summary>
    /// Indicates the pipeline identity for the "User-Agent" config.
    /// </summary>
    public UserAgentInfo UserAgent { get; set; }

    /// <summary>
    /// The optional identity moniker for this instance.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// A collection of processes to modify the pipeline's behaviour during build.
    /// </summary>
    public List<System.Action<IRestClientPipeline, IServiceProvider>> PipelineModifiers { get; } = new();

    /// <summary>
    /// A list of additional configuration providers to register after pipeline construction.
    /// </summary>
    public List<System.Action<IRestRequestClientPipeline, IServiceProvider>> PipelinePostBuildConfigurator { get; } = new();

    /// <summary>
    /// A list of configurations to register when the <see cref="IRestRequestClientPipeline"/> is being torn down.
    /// </summary>
    public List<System.Action<IRestRequestClientPipeline>> PipelineTeardownConfigurator { get; } = new();

    /// <summary>
    /// Gets the list of headers that should be supplied with every request
    /// to this downstream service.
    /// </summary>
    public Dictionary<string, string> DefaultHeaders { get; set; } = new();

    /// <summary>
    /// Gets or sets a flag indicating whether async yields should be applied around
    /// each delegated http pipe. (default, true.)
    /// </summary>
    /// <remarks>
    /// This helps to ensure that async operations not accidentally execute synchronously
    /// if developers "await async" code, but the async code does not actually await for
    /// longer operations.
    /// </remarks>
    public bool YieldPerHandler { get; set; } = true;

    /// <summary>
    /// Gets or sets a flag indicating whether TRACING should be enabled around
    /// each delegated http pipe. (default, true.)
    /// </summary>
    public bool IncludeTracing { get; set; } = true;
}
