/*
 * Picks the signer for a pipeline from its authorization options. OAuth2 comes from the pipeline's
 * property bag, OAuth 1.0a and the null signer are shared static instances, and a custom signer is
 * taken as given.
 */
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Autodesk.Http.OAuth.Implementation;
using System;

namespace Autodesk.Http
{
    public class RestRequestSignerSelector : IRestRequestSignerSelector
    {
        /// <summary>
        /// Both signers are created once and shared by every selector and pipeline, so they must
        /// not hold per-request state.
        /// </summary>
        private static readonly IRestRequestSigner _oAuth10ARequestSigner = new OAuth10ARequestSigner();
        private static readonly IRestRequestSigner _nullRequestSigner = new NullRequestSigner();

        public IRestRequestSigner SelectSigner(IRestClientPipeline pipeline, AuthorizationOptions options)
        {
            Check.IsNotNull(options, nameof(options));

            switch (options.SignerType)
            {
                case RequestSignerType.OAuth2:
                    var oAuth2Signer = pipeline.GetPropertyObject<IRestRequestSigner>(RestPipelinePropertyConstants.OAuth2SignerPropertyName);
                    if (oAuth2Signer.HasNoValue) throw new InvalidOperationException("OAuth2 signing cannot locate pipeline options; incorrect internal pipeline setup");
                    return oAuth2Signer.Value;
                case RequestSignerType.OAuth1a:
                    return _oAuth10ARequestSigner;
                case RequestSignerType.Custom:
                    // CustomSigner is returned as set, including null.
                    return options.CustomSigner;
                case RequestSignerType.Null:
                    return _nullRequestSigner;
                default:
                    throw new NotImplementedException($"Unknown signer {options.SignerType}");
            }
        }
    }
}
