using Autodesk.Http.Pipeline;

namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// Creates new instances of <see cref="IFluentRestClient" /> for consumption by a calling application
	/// </summary>
	public interface IFluentRestClientFactory
	{
		/// <summary>
		/// Creates a new instance of a <see cref="IFluentRestClient" />
		/// </summary>
		/// <param name="builder">A builder to construct the pipeline for REST request processing</param>
		/// <param name="options">A set of options that inform the pipeline and the inner workings of the <see cref="IRestClient"/></param>
		IFluentRestClient Create(IRestClientPipelineBuilder builder, RestClientOptions options);
	}
}
