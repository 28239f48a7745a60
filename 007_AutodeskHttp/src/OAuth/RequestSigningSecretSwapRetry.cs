using System;
using Autodesk.Http.Retry;

namespace Autodesk.Http.OAuth
{
    /// <summary>
    /// Retries once, at once, with the other secret of the credentials (when a fallback secret is configured); the pipeline
    /// keeps using the secret that worked.
    /// </summary>
    public class RequestSigningSecretSwapRetry : IRetryStrategy
    {
        public bool FastFirstRetry => true;

        public bool IsRetryAllowed(IRestClientContext context, int retryCount, Exception lastException, out TimeSpan delay)
        {
            delay = TimeSpan.Zero;
            if (retryCount > 1 || context.GetPropertyValue<bool>(RestContextPropertyConstants.SecretSwappingPropertyName) != true)
            {
                return false;
            }

            var used = context.GetPropertyValue<CredentialsSecretChoice>(RestContextPropertyConstants.SecretChoicePropertyName) ?? CredentialsSecretChoice.Secret1;
            context.Pipeline.Properties[RestContextPropertyConstants.SecretChoicePropertyName] =
                used == CredentialsSecretChoice.Secret1 ? CredentialsSecretChoice.Secret2 : CredentialsSecretChoice.Secret1;
            context.RequestContext.Signer?.InvalidateSigning(context);
            return true;
        }
    }
}
