namespace Autodesk.Http
{
    /// <summary>
    /// Common constant values meant for the <see cref="IRestClientPipeline.Properties" /> and
    /// <see cref="IRestRequestClientPipeline.Properties" /> collections.
    /// </summary>
    public static class RestPipelinePropertyConstants
    {
        /// <summary>
        /// Explicit name of rest pipeline circuit breaker observer provided by derived pipeline.
        /// Point to an instance of <see cref="IUnifiedCircuitBreakerObserver"/>
        /// </summary>
        /// <remarks>
        /// This property is built and included by <strong>Http.Fluent</strong>, and as such,
        /// is only available when pipelines are instantiated through the <strong>RestClientPipelineFactory</strong>.
        /// </remarks>
        public static readonly string UnifiedCircuitBreakerObserverPropertyName = "PipelineCircuitBreakerObserver";
        
        /// <summary>
        /// Explicit name of rest pipeline retry observer provided by derived pipeline. Point to an instance of <see cref="IUnifiedRetryObserver"/>
        /// </summary>
        /// <remarks>
        /// This property is built and included by <strong>Http.Fluent</strong>, and as such,
        /// is only available when pipelines are instantiated through the <strong>RestClientPipelineFactory</strong>.
        /// </remarks>
        public static readonly string UnifiedRetryObserverPropertyName = "PipelineRetryObserver";
        
        /// <summary>
        /// Explicit name of OAuth2 signing engine. Point to an instance of <see cref="IRestRequestSigner"/>
        /// </summary>
        public static readonly string OAuth2SignerPropertyName = "OAuth2Signer";
    }
}
