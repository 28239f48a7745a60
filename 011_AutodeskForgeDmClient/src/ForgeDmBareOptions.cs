using Autodesk.Http;
using Autodesk.Http.Pipeline;

namespace Autodesk.Forge.Dm.Client
{
    public class ForgeDmBareOptions
    {
        /// <summary>
        /// Gets or sets the configuration options for how the REST client should work.
        /// <para>
        /// The following settings are taken into account when building the
        /// auto-signer when <c>UseDefaultSigner=true</c>.
        /// </para>
        /// <p>Authentication</p>
        /// <p>Authorization</p>
        /// <p>IncludeRawResponse (required to retrieve ETag)</p>
        /// <para>
        /// When <c>UseDefaultSigner=false</c> then these are ignored in favor
        /// of any configuration in the handlers manually added to this client.
        /// </para>
        /// </summary>
        public RestClientOptions RestClientOptions { get; set; }

        /// <summary>
        /// Gets or sets a custom setup for the <c>IRestClientPipelineBuilder</c> instance used
        /// to create the chain of request handlers for this client.
        /// <para>
        /// When this is ignored the function <c>GetBuilderWithDefaults</c>, is called
        /// after which the <c>UseRequestSigner</c> is called.
        /// </para>
        /// </summary>
        public IRestClientPipelineBuilder Builder { get; set; }
    }
}
