/*
 * Holds the settings for a Polly advanced circuit breaker and turns Polly's break, reset and
 * half-open callbacks into .NET events. The factory hands OnBreak, OnReset and OnHalfOpen to
 * Polly, and each raises the matching event with this config as sender, which is how the observer
 * tells circuits apart.
 */
using System;
using Autodesk.Extensions;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitBreakerConfig : ICircuitBreakerConfig
    {
        /// <summary>
        /// The share of sampled actions that must fail to open the circuit; 0.5 means half of them.
        /// </summary>
        public double FailureThreshold { get; set; } = 0.5;

        public TimeSpan SamplingWindow { get; set; } = TimeSpan.FromSeconds(20);

        /// <summary>
        ///     how long to stay Open
        /// </summary>
        public TimeSpan DurationOfBreak { get; set; } = TimeSpan.FromSeconds(10);

        public int MinimumThroughput { get; set; } = 10;

        public CircuitBreakerConfig()
        {
            // The lambdas read Name only when they fire, so a Name set after construction still
            // reaches the events.
            OnHalfOpen = () => BreakerOpenedHalfway.Multicast(this, new CircuitHalfOpenEventArgs(Name));
            OnReset = (ctx) => BreakerReset.Multicast(this, new CircuitResetEventArgs(Name, ctx));
            OnBreak = (dr, ts, ctx) => BreakerOpened.Multicast(this, new CircuitBreakEventArgs(dr.Result, dr.Exception, Name, ctx, ts));
        }

        public string Name { get; set; }

        public event EventHandler<CircuitHalfOpenEventArgs> BreakerOpenedHalfway;
        internal Action OnHalfOpen { get; }

        public event EventHandler<CircuitResetEventArgs> BreakerReset;
        internal Action<Context> OnReset { get; }

        public event EventHandler<CircuitBreakEventArgs> BreakerOpened;
        internal Action<DelegateResult<IRestClientContext>, TimeSpan, Context> OnBreak { get; }
    }
}
