/*
 * Adds Dev Portal resilience links to a REST client pipeline builder, each method returning the
 * builder so calls chain. Each entry point has an overload that fills in a default circuit-breaker
 * config and one that takes a caller-supplied config. The signing path adds a breaker and a
 * token-refresh retry, and the OAuth2 path stacks a retry-after breaker, two retry handlers and a
 * status-code breaker. Both paths finish with timeout translation.
 */
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.OAuth;
using Autodesk.Http.Pipeline;
using Autodesk.Http.Retry;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Polly;
using System.Net;

namespace Autodesk.Http.DevPortal;

public static class RestClientPipelineBuilderExtensions
{
    public static readonly string CircuitBreakerOAuthFailure = "DevPortalOAuthFailureCircuitBreaker";

    public static readonly string CircuitBreakerOAuthRetryAfter = "DevPortalOAuthRetryAfterCircuitBreaker";

    public static readonly string CircuitBreakerOAuthUnauthorized = "DevPortalOAuthUnauthorizedCircuitBreaker";

    public static readonly string RetryDevPortalTokenLinkName = "RetryDefaultDevPortalTokenRefresh";

    public static readonly string RetryOxygenLinkName = "RetryDefaultOxygen";

    public static readonly string RetryOxygenHttpName = "RetryDefaultOxygenHttp";

    public static readonly string RetryOxygenRetryAfterName = "RetryDefaultOxygenRetryAfter";

    /// <summary>
    /// Shared retry count for the exponential backoff and the header-controlled backoff in the
    /// OAuth2 chain, so both stop after three retries.
    /// </summary>
    private const int OAuthRetries = 3;

    public static readonly int OxygenMinimumCbThroughput = 5;

    public static IRestClientPipelineBuilder WithDevPortalHandlers( this IRestClientPipelineBuilder builder, bool signing )
    {
        // Default for the signing path: threshold 1, minimum throughput 5, a 10-second sampling
        // window and a 2-minute break.
        var cbConfig = new CircuitBreakerConfig()
        {
            DurationOfBreak = TimeSpan.FromMinutes( 2 ),
            FailureThreshold = 1,
            MinimumThroughput = OxygenMinimumCbThroughput,
            Name = CircuitBreakerOAuthUnauthorized,
            SamplingWindow = TimeSpan.FromSeconds( 10 )
        };

        return builder.WithDevPortalHandlers( signing, cbConfig );
    }

    public static IRestClientPipelineBuilder WithDevPortalHandlers( this IRestClientPipelineBuilder builder, bool signing, CircuitBreakerConfig cbConfig )
    {
        IRestClientPipelineBuilder handlerBuilder = builder;

        // Without signing, only timeout translation is added, so the breaker and token retry are
        // skipped entirely.
        if ( signing )
        {
            // Only an OAuthTokenResponseException carrying a 401 response counts; a null Response
            // compares as not equal to Unauthorized, so it is not handled.
            var breakPolicy = Policy<IRestClientContext>
                .Handle<OAuthTokenResponseException>( ex =>
                    ex.Response?.StatusCode == HttpStatusCode.Unauthorized );

            handlerBuilder = builder.WithCircuitBreaker( breakPolicy, cbConfig )
                .WithRetry( RetryDevPortalTokenLinkName,
                    new FixedInterval( 1, TimeSpan.Zero, true ),
                    new ApigeeTokenExpiryDetectionStrategy(),
                    RetryDevPortalTokenLinkName );
        }

        // Applied on both branches, so timeout translation is added whether or not signing is on.
        return handlerBuilder.WithTimeoutTranslation();
    }

    public static IRestClientPipelineBuilder WithDevPortalOAuth2Handlers( this IRestClientPipelineBuilder builder )
    {
        // Default for the OAuth2 path: threshold 0.6, minimum throughput 5, a 10-second window and
        // a 15-second break.
        var cbConfig = new CircuitBreakerConfig()
        {
            DurationOfBreak = TimeSpan.FromSeconds( 15 ),
            FailureThreshold = 0.6,
            MinimumThroughput = OxygenMinimumCbThroughput,
            Name = CircuitBreakerOAuthFailure,
            SamplingWindow = TimeSpan.FromSeconds( 10 )
        };

        return builder.WithDevPortalOAuth2Handlers( cbConfig );
    }

    public static IRestClientPipelineBuilder WithDevPortalOAuth2Handlers( this IRestClientPipelineBuilder builder, CircuitBreakerConfig cbConfig )
    {
        return builder.WithRetryAfterCircuitBreaker( CircuitBreakerOAuthRetryAfter, RetryConstants.DefaultMaxBackoff, HttpStatusCodes.TooManyRequests, HttpStatusCode.ServiceUnavailable )
            .WithRetry( RetryOxygenHttpName,
                new ExponentialBackoff( OAuthRetries,
                    RetryConstants.DefaultMinBackoff,
                    RetryConstants.DefaultMaxBackoff,
                    RetryConstants.DefaultClientBackoff,
                    RetryConstants.DefaultFirstFastRetry ),
                new HttpRetryDetectionStrategy(),
                RetryOxygenLinkName )
            .With( sp =>
            {
                string retryAfterName = RetryOxygenRetryAfterName;
                // Logger is null when no ILoggerFactory is registered, since GetService returns
                // null and the conditional call short-circuits.
                var retryLogger = sp.GetService<ILoggerFactory>()?.CreateLogger<HttpRetryHandler>();
                // ActivatorUtilities takes the retry count and max backoff as explicit arguments
                // and resolves any other constructor parameters from the service provider.
                return new HttpRetryHandler( retryAfterName,
                    retryLogger,
                    ActivatorUtilities.CreateInstance<RetryHeaderControlledBackoff>( sp, OAuthRetries, RetryConstants.DefaultMaxBackoff ),
                    new HttpRetryHeaderDetectionStrategy(),
                    RetryOxygenLinkName );
            } )
            .With( sp =>
            {
                // Throws if no ICircuitBreakerPolicyFactory is registered in the container.
                var cbPolicyFactory = sp.GetRequiredService<ICircuitBreakerPolicyFactory>();
                var policy = cbPolicyFactory.CreatePolicy<OAuthTokenResponseException>( cbConfig,
                    ex => ex.Response != null && CircuitBreakerPolicyFactory.DefaultBreakCodes.Contains( ex.Response.StatusCode ) );
                return new CircuitBreakerHandler( policy );
            } )
            .WithTimeoutTranslation();
    }
}
