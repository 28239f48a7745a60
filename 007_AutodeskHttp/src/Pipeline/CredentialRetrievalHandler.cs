using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Handler used for registration of credentials with for the upcoming 
    /// </summary>
    public class CredentialRetrievalHandler : RestClientPipelineDelegatingHandler
    {
        private readonly IReadOnlyDictionary<CredentialsSecretChoice, IRestRequestCredentials> _credLookup;
        private readonly bool _secretSwapEnabled;
        private readonly Credentials _credentials;

        /// <summary>
        /// Generate a basic credential retrieval handler
        /// </summary>
        /// <remarks>
        /// Useful, where the underlying server doesn't need authentication
        /// </remarks>
        public CredentialRetrievalHandler()
            : this(null)
        {
        }

        /// <summary>
        /// Registers a credential retrieval handler with the provided static credentials which
        /// will be used for all requests 
        /// </summary>
        /// <param name="credentials"></param>
        public CredentialRetrievalHandler(Credentials credentials)
        {
            _credentials = credentials;

            // START: Create the credentials lookup, pretty lightweight approach
            if (_credentials != null)
            {
                var credLookup = new Dictionary<CredentialsSecretChoice, IRestRequestCredentials>
                {
                    [CredentialsSecretChoice.Secret1] = new RestRequestCredentials(_credentials, CredentialsSecretChoice.Secret1)
                };

                if (!string.IsNullOrWhiteSpace(_credentials.SecretFallback) && _credentials.SecretFallback != _credentials.Secret)
                {
                    credLookup[CredentialsSecretChoice.Secret2] = new RestRequestCredentials(_credentials, CredentialsSecretChoice.Secret2);
                    _secretSwapEnabled = true;
                }

                _credLookup = credLookup;
            }
            // END: Create the credentials lookup, pretty lightweight approach
        }

        /// <summary>
        /// Registers the request's credentials in context of the management provided
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            if (_credentials != null)
            {
                // SECRET SWAPPING - By default, the Secret choice will be Secret1
                var secretChoice = CredentialsSecretChoice.Secret1;
                if (_secretSwapEnabled)
                {
                    // Get the preferred secret choice (if it exists) when re-invoking the pipeline from secret swap
                    var preferredSecret = context.Pipeline.GetPropertyValue<CredentialsSecretChoice>(RestContextPropertyConstants.SecretChoicePropertyName);
                    if (preferredSecret != null)
                    {
                        secretChoice = preferredSecret.Value;
                    }

                    // Set the existing secret choice if it exists when swapping, otherwise set secret1
                    context.Properties[RestContextPropertyConstants.SecretChoicePropertyName] = secretChoice;

                    // Let HTTP status control callbacks know that we're coming into a secret swapping pipeline, as they use this bit
                    // to trip the swap
                    context.Properties[RestContextPropertyConstants.SecretSwappingPropertyName] = true;
                }

                // This shoves the credentials into the request context
                context.RequestContext.Credentials = _credLookup[secretChoice];
            }
            return Task.CompletedTask;
        }
    }
}
