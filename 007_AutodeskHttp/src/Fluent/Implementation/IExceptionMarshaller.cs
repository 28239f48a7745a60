/*
 * Turns a failed HTTP response into a FluentRestException asynchronously.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent.Implementation
{
	public interface IExceptionMarshaller
	{
		Task<FluentRestException> GetException(HttpResponseMessage http);
	}
}
