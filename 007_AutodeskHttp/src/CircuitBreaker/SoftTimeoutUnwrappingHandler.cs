using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http.CircuitBreaker
{
	/// <summary>
	/// A delegating REST client pipeline handler for unwrapping a "soft timeout" request wrapped via the <see cref="SoftTimeoutHandler"/> class.
	/// </summary>
	/// <example>
	///	Consider the following pipeline <see cref="IRestClientContext"/>:
	///
	///	<code>
	///	// The RestClientContext is the default RestClientContext provided by the pipeline builder
	///	</code>
	///<list type="bullet">
	///		<item>
	///			<description><see cref="SoftTimeoutUnwrappingHandler"/> is the outermost handler (will receive all thrown exceptions from lower pipeline stages)</description>
	///	</item>
	///		<item>
	///			<description><see cref="SoftTimeoutHandler"/> is the next handler in the pipeline (will receive response after the soft timeout has passed)</description>
	///	</item>
	///		<item>
	///			<description>The remainder of the descendants of this pipeline are any number of handlers (and eventually, the <see cref="RestClientContext"/>, but
	///			none may have a hard timeout restriction.</description>
	///	</item>
	///	</list>
	/// <para/>
	/// When the timeout passes, the pipeline is not cancelled, but instead the response is returned when all inner work is completed. The returned work is still cancellable via the
	/// provided <see cref="CancellationToken"/>.
	///
	/// <para/>
	/// The <see cref="SoftTimeoutHandler"/> will be invoked, first, which begins a timer and being execution on the inner context. After the inner context has
	/// <see cref="Task"/> returned, or the timer has elapsed, the inner context task is surfaced
	/// back to the parent pipeline. If the timer does elapse first (meaning the soft timeout has occurred), a <see cref="SoftTimeoutException"/> will be thrown with the inner context
	/// task contained in the exception (so that the parent can wait for the task to complete at some future time). 
	///
	/// If the timer has not elapsed, an await is performed on the inner task, which may throw any exception thrown by the inner context. If no exception occurs, execution continues.
	///
	/// Afterwards, the <see cref="SoftTimeoutUnwrappingHandler"/> exception filter is there to unpack the nested task to call the await on that task. It contains a single <code>try</code> block
	///	that first starts execution of the inner handler (<see cref="SoftTimeoutHandler"/>), and contains a <code> catch (<see cref="SoftTimeoutException"/> exception) </code> block, which extracts
	/// the inner task and awaits it after the exception has been caught. Any other non-soft-timeout-related exception that arises as a result of the <see cref="SoftTimeoutHandler"/> invocation
	///	is free to fall through and be handled by the parent pipeline.
	/// </example>
	public class SoftTimeoutUnwrappingHandler : RestClientPipelineDelegatingHandler
	{
		public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
		{
			SoftTimeoutException? unwrappableException = null;
			try
			{
				await base.InvokeAsync(context, cancellationToken).ConfigureAwait(false);
			}
			catch (SoftTimeoutException ex)
			{
				unwrappableException = ex;
			}

			if (unwrappableException != null) 
			{
				await unwrappableException.RemainingWork.ConfigureAwait(false);
			}
		}
	}
}
