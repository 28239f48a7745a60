namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// An interface implemented by objects that provide <see cref="IRestClientPipeline"/> instances.
    /// </summary>
    public interface IRestClientPipelineProvider
    {
        /// <summary>
        /// Creates a new <see cref="IRestClientPipeline"/> suitable for calling reflected services with
        /// operations identifed by <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">An interface type with service operations identified by <see cref="MethodAttribute"/></typeparam>
        /// <param name="options">The <see cref="RestClientOptions"/> instance used to configure the pipeline's handlers.</param>
        /// <returns>A new <see cref="IRestClientPipeline"/> instance.</returns>
        IRestClientPipeline CreateReflected<T>(RestClientOptions options) where T : class;
        /// <summary>
        /// Creates a new <see cref="IRestClientPipeline"/> suitable for calling fluent services.
        /// </summary>
        /// <param name="options">The <see cref="RestClientOptions"/> instance used to configure the pipeline's handlers.</param>
        /// <returns>A new <see cref="IRestClientPipeline"/> instance.</returns>
        IRestClientPipeline CreateFluent(RestClientOptions options);
    }
}
