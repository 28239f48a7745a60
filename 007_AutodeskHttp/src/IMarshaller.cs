/*
 * Converts an input to an output asynchronously, given the current REST client context.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http
{
	public interface IMarshaller<in TInput, TOutput>
	{
		Task<TOutput> MarshalAsync(IRestClientContext context, TInput input, CancellationToken ct);
	}
}
