namespace Autodesk.Bim360.Revit.Issues.Remote
{
    using Autodesk.Http.CircuitBreaker;
    using Autodesk.Http.Retry;

    public interface IHttpLogging
    {
        /// <summary>
        /// This provides the consuming application (client) with visibility about Forge HTTP Retry events.
        /// </summary>
        void LogRetry(object sender, HttpRetryEventArgs args);

        /// <summary>
        /// This provides the consuming application (client) with visibility about Forge Circuit Breaker Opened events.
        /// </summary>
        void LogCircuitBreakerOpened(object sender, CircuitBreakSnapshotEventArgs e);

        /// <summary>
        /// This provides the consuming application (client) with visibility about Forge Circuit Breaker Opened (half-way) events.
        /// </summary>
        void LogCircuitBreakerOpenedHalfway(object sender, CircuitHalfOpenSnapshotEventArgs e);

        /// <summary>
        /// This provides the consuming application (client) with visibility about Forge Circuit Breaker Reset events.
        /// </summary>
        void LogCircuitBreakerReset(object sender, CircuitResetSnapshotEventArgs e);
    }
}
