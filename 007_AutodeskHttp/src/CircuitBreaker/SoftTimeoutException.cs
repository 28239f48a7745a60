using System;
using System.Threading.Tasks;

namespace Autodesk.Http.CircuitBreaker
{
	/// <summary>
	/// Exception thrown when a request exceeds a "soft timeout"
	/// </summary>
	public class SoftTimeoutException : Exception
	{
		/// <summary>
		/// The <see cref="Task"/> remaining that was not complete when the timeout was reached
		/// </summary>
		public Task RemainingWork { get; }

		/// <summary>
		/// Creates a new <see cref="SoftTimeoutException"/> where there is <paramref name="remainingWork"/> left after a timeout has occurred
		/// </summary>
		/// <param name="remainingWork">The remaining <see cref="Task"/> that was not complete when the timeout was reached</param>
		public SoftTimeoutException(Task remainingWork)
		{
			RemainingWork = remainingWork;
		}
	}
}
