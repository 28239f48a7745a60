/*
 * Builds Polly advanced circuit breakers from a config and a set of failure rules. The generic
 * overloads lead into one method that handles a given exception type, optionally filtered, the
 * standard HTTP exceptions, an optional result predicate and failing status codes. That method
 * then hands the builder to the last overload, which applies the config's thresholds and
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Autodesk.Extensions;
using Autodesk.Http.OAuth;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    /// <summary>
    /// ICircuitBreakerPolicyFactory that generates Polly Circuits
    /// <see cref="ICircuitBreakerConfig">Additional circuit config and associated events</see> 
    /// </summary>
    public class CircuitBreakerPolicyFactory : ICircuitBreakerPolicyFactory
    {
        /// <summary>
        /// 500, 502, 503 and 504 responses count as failures unless the caller supplies its own
        /// list.
        /// </summary>
        public static readonly HttpStatusCode[] DefaultBreakCodes = { HttpStatusCode.InternalServerError,
                                                                      HttpStatusCode.BadGateway,
                                                                      HttpStatusCode.ServiceUnavailable,
                                                                      HttpStatusCode.GatewayTimeout  };

        public ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config) where TException : Exception
        {
            return CreatePolicy<TException>(config, null, DefaultBreakCodes);
        }

        public ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config, Func<TException, bool> exPredicate) where TException : Exception
        {
            return CreatePolicy(config, exPredicate, null, DefaultBreakCodes);
        }

        public ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config, Func<IRestClientContext, bool> predicate, IEnumerable<HttpStatusCode> breakCodes) where TException : Exception
        {
            // The cast selects the four-argument overload; with no exception filter, every
            // TException counts as a failure.
            return CreatePolicy(config, (Func<TException, bool>)null, predicate, breakCodes);
        }

        public ICircuitBreakerPolicy CreatePolicy<TException>(CircuitBreakerConfig config, Func<TException, bool> exPredicate, Func<IRestClientContext, bool> resultPredicate, IEnumerable<HttpStatusCode> breakCodes)
            where TException : Exception
        {
            PolicyBuilder<IRestClientContext> builder = (exPredicate != null) ?
                Policy<IRestClientContext>.Handle(exPredicate) :
                Policy<IRestClientContext>.Handle<TException>();

            // The standard HTTP transport exceptions are added to every policy, whatever
            // TException is.
            builder = builder.OrStandardHttpExceptions();

            if (resultPredicate != null)
                builder = builder.OrResult(resultPredicate);

            // A null list falls back to the defaults, so status codes can't be switched off here,
            // while an empty list matches no code. Each handled result must carry a response,
            // since the lambdas read its status code.
            if (breakCodes != null)
                builder = builder.OrResult(ctx => breakCodes.Contains(ctx.ResponseContext.HttpResponse.StatusCode));
            else
                builder = builder.OrResult(ctx => DefaultBreakCodes.Contains(ctx.ResponseContext.HttpResponse.StatusCode));

            return CreatePolicy(config, builder);
        }

        public ICircuitBreakerPolicy CreatePolicy(CircuitBreakerConfig config, PolicyBuilder<IRestClientContext> builder)
        {
            Check.IsNotNull(config, nameof(config));

            // Polly opens the circuit once at least MinimumThroughput actions fall within
            // SamplingWindow and the failing share reaches FailureThreshold. With the defaults, 5
            // failures out of 10 calls within 20 seconds break it for 10 seconds.
            var p = builder.AdvancedCircuitBreakerAsync(
                        config.FailureThreshold,
                        config.SamplingWindow,
                        config.MinimumThroughput,
                        config.DurationOfBreak,
                        config.OnBreak,
                        config.OnReset,
                        config.OnHalfOpen);

            return new CircuitBreakerPolicyImpl(p, config);
        }
    }
}
