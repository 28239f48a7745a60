using System;

namespace Autodesk.Http.Pipeline;

/// <summary>
/// Produce IRestClientPipelines through a configurable builder.
/// </summary>
public interface IRestClientPipelineBuilder
{
    IRestClientPipelineBuilder With(RestClientPipelineHandlerDescriptor desc);
    IRestClientPipelineBuilder WithOptions(PipelineOptions options);

    /// <summary>
    /// A function to run after pipeline creation (Build).
    /// </summary>
    /// <param name="configureAction">The function to configure the pipeline.</param>
    /// <returns></returns>
    IRestClientPipelineBuilder ConfigurePostBuild(Action<IRestRequestClientPipeline, IServiceProvider> configureAction);

    /// <summary>
    /// A function which can modify, e.g. reorder, the Pipeline after it is Built.
    ///
    /// This can be used to configure a "final" handler which will always
    /// be in the pipeline and will always run after all handlers.
    ///
    /// This can be used to configure the inner-most handler, such as
    /// the Serilog Log Handler.
    /// </summary>
    /// <param name="modifyAction">The function to configure the pipeline.</param>
    /// <returns></returns>
    IRestClientPipelineBuilder ModifyBuild(Action<IRestClientPipeline, IServiceProvider> modifyAction);

    /// <summary>
    /// Creates an IRestClientPipeline.
    ///
    /// Call this when you want to build a per-user RestClient.
    /// </summary>
    IRestClientPipeline Build(IServiceProvider sp);
}
