using System;
using System.Collections.Generic;
using System.Net;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
	public interface ICircuitBreakerPolicyFactory
	{
		ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config) where TException : Exception;

		ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config, Func<TException, bool> exPredicate) where TException : Exception;

		ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config, Func<IRestClientContext, bool> predicate, IEnumerable<HttpStatusCode> breakCodes) where TException : Exception;

		ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config, Func<TException, bool> exPredicate, Func<IRestClientContext, bool> resultPredicate, IEnumerable<HttpStatusCode> breakCodes) where TException : Exception;

		/// <summary>
		/// A sophisticated way of constructing a circuit breaker policy, for when you absolutely need to customize the circuit breaker as much as you can 
		/// using Polly's <see cref="PolicyBuilder{TResult}"/>
		/// </summary>
		/// <remarks>
		///
		/// <para/>
		/// An example might look like the following, wanting to break the circuit if a generic result is successful (and has the 200 status code):
		///	<code>
		///		PolicyBuilder<IRestClientContext> builder = PolicyBuilder<IRestClientContext>.Build();
		///		config.FailureThreshold = 1;
		///		config.SamplingWindow = TimeSpan.FromSeconds(1);
		///		builder.Or&lt;Exception>(predicate)
		///			.OrResult(res => res.Response.SuccessResponse &amp;&amp; res.Response.HttpResponse.StatusCode == HttpStatusCode.OK)
		///			.AdvancedCircuitBreakerAsync(
		///				config.FailureThreshold,
		///				config.SamplingWindow, 
		///				1, 
		///				config.DurationOfBreak, 
		///				(result, timespan, count, context) => config.SignalOpen(new CircuitOpenedEventArgs(context, result?.LastException)), 
		///				context => config.SignalReset(new CircuitResetEventArgs(context)), 
		///				() => config.SignalHalfOpen(new CircuitHalfOpenEventArgs()));
		///	</code>
		/// </remarks>
		ICircuitBreakerPolicy CreatePolicy(CircuitBreakerConfig config, PolicyBuilder<IRestClientContext> builder);
	}
}
