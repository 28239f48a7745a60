namespace Autodesk.Bim360.Revit.Issues.Remote
{
    using Autodesk.Extensions;

    public enum LogId
    {
        /// <summary>
        /// Http Retry Logging
        /// </summary>
        [EventId(75001, "HTTPRetry")] HttpRetry = 0,

            /// <summary>
            /// Http Circuit Breaker Opened Logging
            /// </summary>
            [EventId(75002, "HTTPCircuitBreakerOpened")] HttpCircuitBreakerOpened = 1,

            /// <summary>
            /// Http Circuit Breaker Trialing Logging
            /// </summary>
            [EventId(75003, "HTTPCircuitBreakerTrialing")] HttpCircuitBreakerTrialing = 2,

            /// <summary>
            /// Http Circuit Breaker Reset Logging
            /// </summary>
            [EventId(75004, "HTTPCircuitBreakerReset")] HttpCircuitBreakerReset = 3,

            /// <summary>
            /// Http Request Id Logging
            /// </summary>
            [EventId(75005, "HTTPRequestId")
            ] HttpRequestId = 4,

            /// <summary>
            /// Start and end of a cloud call
            /// </summary>
            [EventId(75006, "Start")] Start = 5,

            /// <summary>
            /// Issue retrieval Logging
            /// </summary>
            [EventId(75007, "IssueGet")] IssueGet = 6
    }
}
