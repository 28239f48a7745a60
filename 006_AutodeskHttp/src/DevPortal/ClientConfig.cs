/*
 * Builds default client settings: retry backoff, retry-after breakers and a factory for a
 * circuit-breaker policy, which ClientServiceCollectionExtensions reads when it assembles a
 * client's pipeline. The longest GetDefaultOptions overload does the work; the two shorter ones
 * fill in a strategy or null break codes and forward to it. A null strategy, false useRetryAfter
 * or null config leaves the matching part null, and the pipeline then skips it.
 */
using System;
using System.Linq;
using Autodesk.Http.CircuitBreaker;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.DevPortal
    {
    public class ClientDefaultsOptions
        {

        public RestClientOptions RestClientOptions { get; set; }

        public PipelineOptions OAuth2Options { get; set; }
        
        public ClientDefaultsRetryOptions Retry { get; set; }
        
        public ClientDefaultsRetryAfterOptions RetryAfter { get; set; }
        
        /// <summary>
        /// Called with the service provider on each pipeline build; null means no circuit-breaker
        /// handler is added.
        /// </summary>
        public Func<IServiceProvider, ICircuitBreakerPolicy> GetCircuitBreakerPolicy { get; set; }



        /// <summary>
        /// Shared link name that ties the standard retry handler and the retry-after handler
        /// together.
        /// </summary>
        public static readonly string DefaultRetryLinkName = "LinkRetries";

        public static ClientDefaultsOptions GetDefaultOptions(string clientName, CircuitBreakerConfig config, Http.Retry.HttpRetryDetectionStrategy strategy, bool useRetryAfter,
            System.Collections.Generic.IEnumerable<System.Net.HttpStatusCode> breakCodes)
            {
            var ret = new ClientDefaultsOptions
                          {
                          Retry = strategy!=null ? new ClientDefaultsRetryOptions
                                      {
                                      Delta = Http.Retry.RetryConstants.DefaultClientBackoff,
                                      Min = Http.Retry.RetryConstants.DefaultMinBackoff,
                                      Max = Http.Retry.RetryConstants.DefaultMaxBackoff,
                                      Retries = Http.Retry.RetryConstants.DefaultClientRetryCount,
                                      GetStrategy = sp => strategy,
                                      HandlerName = clientName + "-RetryHandler",
                                      RetryAfterHandlerName = clientName + "-RetryAfterHandler",
                                      LinkName = DefaultRetryLinkName,
                                      FirstFastRetry = Http.Retry.RetryConstants.DefaultFirstFastRetry
                                      } : null,
                          RetryAfter = useRetryAfter ? new ClientDefaultsRetryAfterOptions
                                      {
                                      BreakerName = clientName + "-RetryAfterCB",
                                      Tolerance = Http.Retry.RetryConstants.DefaultMaxBackoff
                                      } : null
                          };
            if (config != null)
                {
                if (breakCodes != null)
                    {
                    // Copied into a list once, so the lambda does not enumerate the caller's
                    // sequence again on every check.
                    var bCodes = System.Linq.Enumerable.ToList(breakCodes);

                    // The policy opens on an HttpResponseException whose status is in the given
                    // codes; the same codes are passed to the factory as well.
                    ret.GetCircuitBreakerPolicy = sp => sp.GetRequiredService<ICircuitBreakerPolicyFactory>().CreatePolicy<HttpResponseException>(config, ex => bCodes.Contains(ex.Response.StatusCode), null, bCodes);
                    }
                else
                    {
                    // Without break codes, CircuitBreakerPolicyFactory.DefaultBreakCodes decides
                    // which statuses count.
                    ret.GetCircuitBreakerPolicy = sp => sp.GetRequiredService<ICircuitBreakerPolicyFactory>().CreatePolicy<HttpResponseException>(config, ex => CircuitBreakerPolicyFactory.DefaultBreakCodes.Contains(ex.Response.StatusCode), null, null);
                    }
                }
            return ret;
            }
        public static ClientDefaultsOptions GetDefaultOptions(string clientName, CircuitBreakerConfig config, bool useRetry, bool useRetryAfter)
            {
            // useRetry true picks a new HttpRetryDetectionStrategy; false passes null, which
            // leaves Retry null and disables retry.
            return GetDefaultOptions(clientName, config, strategy: useRetry ? new Http.Retry.HttpRetryDetectionStrategy() : null, useRetryAfter);
            }

        public static ClientDefaultsOptions GetDefaultOptions(string clientName, CircuitBreakerConfig config, Http.Retry.HttpRetryDetectionStrategy strategy, bool useRetryAfter)
            {
            // Null break codes select the default break codes.
            return GetDefaultOptions(clientName, config, strategy, useRetryAfter, breakCodes: null);
            }

        }



    public class ClientDefaultsRetryAfterOptions
        {
        public string BreakerName { get; set; }
        public TimeSpan Tolerance { get; set; }
        }

    /// <summary>
    /// Settings for ExponentialBackoff and the retry-after handler; a Retries value of zero or less
    /// means no retry handler is added.
    /// </summary>
    public class ClientDefaultsRetryOptions
        {
        public int Retries { get; set; }
        public string RetryAfterHandlerName { get; set; }
        public string HandlerName { get; set; }
        public string LinkName { get; set; }
        public TimeSpan Min { get; set; }
        public TimeSpan Max { get; set; }
        public TimeSpan Delta { get; set; }
        public bool FirstFastRetry { get; set; }
        /// <summary>
        /// Resolved from the service provider each time the pipeline is built.
        /// </summary>
        public Func<IServiceProvider, Http.Retry.IRetryDetectionStrategy> GetStrategy { get; set; }
        }
    }
