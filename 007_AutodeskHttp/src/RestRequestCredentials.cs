/*
 * Copies a Credentials object into read-only properties, choosing which of its two secrets becomes
 * Secret.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Http
{
    public class RestRequestCredentials : IRestRequestCredentials
    {
        public RestRequestCredentials(Credentials credentials, CredentialsSecretChoice choice = CredentialsSecretChoice.Secret1)
        {
            Key = credentials.Key;
            Token = credentials.Token;
            TokenSecret = credentials.TokenSecret;
            Scopes = credentials.Scopes;
            // Runs last, so an unknown choice or a blank selected secret throws after the other
            // fields are copied, and no object is produced.
            Secret = GetSecret(credentials, choice);
        }

        private string GetSecret(Credentials credentials, CredentialsSecretChoice chosenSecret)
        {
            string selectedValue;
            switch (chosenSecret)
            {
                case CredentialsSecretChoice.Secret1:
                    selectedValue = credentials.Secret;
                    break;
                // Secret2 maps to SecretFallback, so the same Credentials can be read with either
                // secret.
                case CredentialsSecretChoice.Secret2:
                    selectedValue = credentials.SecretFallback;
                    break;
                default:
                    throw new NotImplementedException($"Unexpected enumeration {chosenSecret}");
            }

            // Null, empty and whitespace-only secrets all fail here, so a constructed instance
            // always has a non-blank Secret.
            if (string.IsNullOrWhiteSpace(selectedValue))
            {
                throw new InvalidOperationException($"Unexpected secret configuration - {chosenSecret} requested, but value in provided credentials is null");
            }

            return selectedValue;
        }

        public string Key { get; }
        public string Secret { get; }
        public ICollection<string> Scopes { get; }
        public string Token { get; }
        public string TokenSecret { get; }
    }
}
