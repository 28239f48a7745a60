namespace Autodesk.Http.CircuitBreaker
{
	public enum CircuitBreakerState
	{
		/// <summary>
		/// Circuit is closed
		/// </summary>
		Closed = 0,

		/// <summary>
		/// Circuit is half-open (past its break window, before its reset window)
		/// </summary>
		HalfOpen = 1,

		/// <summary>
		/// Circuit is open
		/// </summary>
		Open = 2
	}
}
