/*
 * Produces an HTTP request body asynchronously; the generic form also exposes an Original value of
 * type TContent.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Fluent.Implementation
{
	public interface IContentMarshaller
	{
		Task<HttpContent> GetContent(CancellationToken ct = default);
	}

	public interface IContentMarshaller<out TContent> : IContentMarshaller
	{
		TContent Original { get; }
	}
}
