using System;
using System.Net.Http;
using Autodesk.Extensions;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.Http.OAuth
{
    /// <summary>
    /// When a request to OAuth fails, this exception is thrown. Typically this is due to expired credentials
    /// but may be the result of poor OAuth implementations.
    /// </summary>
    public class OAuthTokenFailureException : FluentRestException
    {
        public OAuthTokenFailureException(HttpResponseMessage msg, TokenErrorResponse oauthError)
            : base(msg, GetMessage(oauthError))
        {
            OAuthError = oauthError;
        }

        public OAuthTokenFailureException(HttpResponseMessage msg, TokenErrorResponse oauthError, Exception innerException)
            : base(msg, GetMessage(oauthError), innerException)
        {
            OAuthError = oauthError;
        }

        private static string GetMessage(TokenErrorResponse oauthError)
        {
            Check.IsNotNull(oauthError, nameof(oauthError));
            return oauthError.ErrorDescription ?? oauthError.DeveloperMessage ?? "OAuth token failure";
        }


        /// <summary>
        /// The complete error response object from the OAuth server.
        /// </summary>
        public TokenErrorResponse OAuthError { get; }

        public override string ToString()
        {
            return base.ToString() + Environment.NewLine + "OAuthError: " + OAuthError;
        }
    }
}
