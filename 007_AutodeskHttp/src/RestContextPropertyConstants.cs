namespace Autodesk.Http
{
    /// <summary>
    /// A collection of property keys that can be shared amongst the two for purposes of gaining a
    /// specific behaviour shared in common, but injected, without forming explicit concrete references between the
    /// component building the property and those that leverage them.
    /// </summary>
    public static class RestContextPropertyConstants
    {
        /// <summary>
        /// Explicit name of rest request setting in options. Point to a boolean.
        /// </summary>
        /// <remarks>
        /// This property is built and included by <strong>WebHost.Http</strong>, and as such, is available when pipelines
        /// are instantiated through <strong>Autodesk.Http.Pipeline.RestClientPipelineFactory</strong>.
        /// </remarks>
        public static readonly string ExceptionMarshallerPropertyName = "FluentExceptionMarshaller";
        
        /// <summary>
        /// Explicit name of rest request signer secret setting in options. Point to an enum of CredentialsSecretChoice.
        /// </summary>
        public static readonly string SecretChoicePropertyName = "RequestSigningSecretChoice";
        
        /// <summary>
        /// Explicit name of rest request signer secret swapping setting in options. Point to a boolean.
        /// </summary>
        public static readonly string SecretSwappingPropertyName = "RequestSigningSecretSwapping";
    }
}
