/*
 * Returns the request signer chosen by options.SignerType. First it works out a base URL:
 * OAuthHost if set, otherwise Host, otherwise the default scheme and host from HttpDefaults. Only
 * the OAuth2 case uses that URL, passing it to the OAuth2 signer factory. OAuth1a and Null get new
 * signer instances, and Custom returns the signer already stored on the options. Any other
 * SignerType throws ArgumentException.
 */
using Autodesk.Extensions;
using Autodesk.Http.OAuth;
using Autodesk.Http.OAuth.Implementation;
using System;

namespace Autodesk.Http
{
    /// <summary>
    /// A default implementation of the <see cref="IRestRequestSignerFactory"/> interface.
    /// </summary>
    public class RestRequestSignerFactory : IRestRequestSignerFactory
    {
        private readonly IOAuth2RequestSignerFactory oAuth2RequestSignerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="RestRequestSignerFactory"/> class.
        /// </summary>
        /// <param name="oAuth2RequestSignerFactory">The OAuth 2.0 request signer factory.</param>
        public RestRequestSignerFactory(IOAuth2RequestSignerFactory oAuth2RequestSignerFactory)
        {
            this.oAuth2RequestSignerFactory = oAuth2RequestSignerFactory;
        }

        /// <inheritdoc/>
        public IRestRequestSigner CreateSigner(RestClientOptions options)
        {
            Check.IsNotNull(options, nameof(options));

            Uri baseUrl = new UriStringBuilder(HttpDefaults.Scheme, HttpDefaults.Host).ToUri();

            // OAuthHost takes precedence. With both OAuthHost and Host set, only OAuthHost is used
            // and Host is ignored.
            if (options.OAuthHost != null)
            {
                baseUrl = new UriStringBuilder(options.OAuthHost).ToUri();
            }
            else if (options.Host != null)
            {
                baseUrl = new UriStringBuilder(options.Host).ToUri();
            }

            switch (options.SignerType)
            {
                case RequestSignerType.OAuth2:
                    return oAuth2RequestSignerFactory.Create(baseUrl);

                case RequestSignerType.OAuth1a:
                    return new OAuth10ARequestSigner();

                case RequestSignerType.Custom:
                    // No signer is created here; the object in options.CustomSigner is returned as
                    // it is.
                    return options.CustomSigner;

                case RequestSignerType.Null:
                    return new NullRequestSigner();
                    
                default:
                    throw new ArgumentException($"Unknown signer {options.SignerType}", nameof(options.SignerType));
            }
        }
    }
}
