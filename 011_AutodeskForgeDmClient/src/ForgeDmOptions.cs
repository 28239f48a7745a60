/*
 * Options for the DM client: a shared base holds REST options, retry settings and a circuit
 * breaker. A two-legged variant adds OAuth2 pipeline options and a three-legged variant adds
 * desktop token callbacks.
 */
namespace Autodesk.Forge.Dm.Client
{
    using Autodesk.Http;
    using Autodesk.Http.CircuitBreaker;
    using Autodesk.Http.DevPortal;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public abstract class ForgeDmSharedOptions
    {
        public static readonly string ForgeCircuitBreakerName = "DefaultForgeDmCircuitBreaker";

        public RestClientOptions RestClientOptions { get; set; }

        public int Retries { get; set; } = 3;

        public bool RetryAfter { get; set; } = true;

        public CircuitBreakerConfig CircuitBreaker { get; set; }

        protected ForgeDmSharedOptions()
        {
            // Every derived options instance starts with this breaker under the shared static
            // name: a 15-second break, a failure threshold of 0.6, a minimum throughput of 16 and
            // a 13-second sampling window, kept shorter than the break.
            CircuitBreaker = new CircuitBreakerConfig 
            {
                DurationOfBreak = TimeSpan.FromSeconds(15),
                FailureThreshold = 0.6,
                MinimumThroughput = 16,
                Name = ForgeCircuitBreakerName,
                SamplingWindow = TimeSpan.FromSeconds(13), // this should be < DurationOfBreak
            };
        }
    }

    public class ForgeDmTwoLeggedOptions : ForgeDmSharedOptions
    {
        public PipelineOptions OAuth2Options { get; set; }
    }

    public class ForgeDmThreeLeggedOptions : ForgeDmSharedOptions
    {
        public Func<CancellationToken, Task<string>> DesktopTokenProvider { get; set; }
        public Action DesktopTokenInvalidate { get; set; }
    }
}
