namespace Autodesk.Http.CircuitBreaker
{
	/// <summary>
	/// Provides direct access to the underlying <see cref="ICircuitBreakerConfig"/> of a circuit breaker
	/// </summary>
	public interface ICircuitBreakerHandler
	{
		ICircuitBreakerConfig Config { get; }
	}
}
