/*
 * Names the request property keys that switch per-request pipeline behaviour. The values are read
 * from RestRequest.Properties, so a key left unset means the behaviour stays off. The producer and
 * the consumer share only these names, so changing a value breaks the link between them without
 * any error.
 */
namespace Autodesk.Http
{
    /// <summary>
    /// The keys are static readonly strings rather than constants, so they work as dictionary keys
    /// at runtime but cannot appear in attributes or switch labels.
    /// </summary>
    public static class RestRequestPropertyConstants
    {
        /// <summary>
        /// The name of the <see cref="RestRequest"/> Property that determines what kind of signing
        /// control to put on the downstream message.
        /// </summary>
        /// <remarks>
        /// <para>Property type is <strong>Boolean (bool)</strong>.  When not defined, defaultified to <strong>False</strong>.</para>
        /// <para>When flag is enabled (<strong>True</strong>), the pipeline will attempt to add a <strong>SIGN</strong> operation context to the request,
        /// causing Autodesk.Http.OAuth.OAuthHeaderMessageHandler to attempt to calculate and sign the request.  When flag is disabled (<strong>False</strong>),
        /// no such control is added, so no signing will be attempted.</para>
        /// </remarks>
        public static readonly string RequestHeaderSigningControlPropertyName = "RequestHeaderSigningControl";

        /// <summary>
        /// The name of the <see cref="RestRequest"/> Property that lets derived repository decide
        /// whether to retain upstream marshalling result in case it is safe to reuse marshalled content across retries and/or pipeline's instances.
        /// </summary>
        /// <remarks>
        /// <para>Property type is <strong>Boolean (bool)</strong>.  When not defined, defaultified to <strong>False</strong>.</para>
        /// </remarks>
        public static readonly string RequestMarshallingHttpContentReusePropertyName = "RequestMarshallingHttpContentReuse";
    }
}
