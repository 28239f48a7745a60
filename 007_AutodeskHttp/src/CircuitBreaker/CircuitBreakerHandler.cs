/*
 * A pipeline step that runs the rest of the request pipeline inside a circuit breaker policy. The
 * second constructor builds the policy through a factory and then chains to the first, so both
 * paths check that a policy and its configuration exist. Each call passes through Polly, which
 * records success or failure and rejects calls while the circuit is open.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitBreakerHandler : RestClientPipelineDelegatingHandler, ICircuitBreakerHandler
    {
        private readonly ICircuitBreakerPolicy _policy;

        public CircuitBreakerHandler(ICircuitBreakerPolicy policy)
        {
            Check.IsNotNull(policy, nameof(policy));
            Check.IsNotNull(policy.Configuration, nameof(policy.Configuration));

            _policy = policy;
        }

        public CircuitBreakerHandler(ICircuitBreakerPolicyFactory factory, PolicyBuilder<IRestClientContext> policyBuilder, CircuitBreakerConfig config)
            : this(CreatePolicy(factory, policyBuilder, config))
        {
        }

        private static ICircuitBreakerPolicy CreatePolicy(ICircuitBreakerPolicyFactory factory, PolicyBuilder<IRestClientContext> policyBuilder, CircuitBreakerConfig config)
        {
            Check.IsNotNull(factory, nameof(ICircuitBreakerPolicyFactory));
            Check.IsNotNull(policyBuilder, nameof(PolicyBuilder));
            Check.IsNotNull(config, nameof(CircuitBreakerConfig));

            return factory.CreatePolicy(config, policyBuilder);
        }

        public ICircuitBreakerConfig Config { get { return _policy.Configuration; } }

        public override async Task InvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            await _policy.Implementation
                .ExecuteAsync(
                    async (token) =>
                    {
                        // Polly tests the returned context against its result predicates and also
                        // sees any exception thrown downstream; the caller's token reaches the
                        // inner call through Polly.
                        await base.InvokeAsync(context, token).ConfigureAwait(false);        //will throw on error
                        return context;
                    },
                    cancellationToken)
                .ConfigureAwait(false);
        }
    }
}
