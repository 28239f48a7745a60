/*
 * Pairs a breaker's configuration with the Polly async policy that enforces it.
 */
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
	public interface ICircuitBreakerPolicy
	{
		ICircuitBreakerConfig Configuration { get; }

		AsyncPolicy<IRestClientContext> Implementation { get; }
	}
}
