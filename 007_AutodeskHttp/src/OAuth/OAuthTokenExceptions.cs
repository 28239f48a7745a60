using System;
using System.Net.Http;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.Http.OAuth
{
    /// <summary>
    /// The token endpoint answered with an error.
    /// </summary>
    public class OAuthTokenResponseException : OAuthTokenFailureException
    {
        public OAuthTokenResponseException(HttpResponseMessage msg, TokenErrorResponse oauthError)
            : base(msg, oauthError)
        {
        }

        public OAuthTokenResponseException(HttpResponseMessage msg, TokenErrorResponse oauthError, Exception innerException)
            : base(msg, oauthError, innerException)
        {
        }
    }

    /// <summary>
    /// The token endpoint could not be reached (timeout, broken circuit, network or IO error); see the inner exception.
    /// </summary>
    public class OAuthTokenQueryException : Exception
    {
        public OAuthTokenQueryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A service rejected the access token of a request (deleted or revoked); a new token is needed.
    /// </summary>
    public class OAuthTokenInvalidException : FluentRestException
    {
        public OAuthTokenInvalidException(HttpResponseMessage response, string errorCode)
            : base(response, "OAuth access token is invalid", errorCode)
        {
        }
    }
}
