using System.Net.Http;

namespace Autodesk.Http
{
	/// <summary>
	/// Turns the <see cref="HttpResponseMessage"/> of a request into its typed <see cref="RestResponse"/>
	/// </summary>
	public interface IRestResponseMarshaller : IMarshaller<HttpResponseMessage, RestResponse>
	{
	}
}
