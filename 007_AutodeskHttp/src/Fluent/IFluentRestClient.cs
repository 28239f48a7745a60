namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// The base <see cref="RestClient" /> that provides the most typical routes for fluent Rest calls
	/// </summary>
	public interface IFluentRestClient : IExtendableFluentRestClient
	{
		RestClientOptions Options { get; }
	}
}
