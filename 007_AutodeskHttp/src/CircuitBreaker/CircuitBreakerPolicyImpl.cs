/*
 * Pairs a built Polly async policy with the config that produced it, rejecting null for either, so
 * the handler can run calls through the policy and expose the config.
 */
using Autodesk.Extensions;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitBreakerPolicyImpl : ICircuitBreakerPolicy
    {
        public CircuitBreakerPolicyImpl(AsyncPolicy<IRestClientContext> impl, ICircuitBreakerConfig config)
        {
            Check.IsNotNull(impl, nameof(impl));
            Check.IsNotNull(config, nameof(config));

            Implementation = impl;
            Configuration = config;
        }

        public ICircuitBreakerConfig Configuration { get; }

        public AsyncPolicy<IRestClientContext> Implementation { get; }
    }
}
