using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Autodesk.Extensions.Mocking;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Provides an oauth instance to enumerate before being
    /// marshalled and sent
    /// </summary>
    public class OAuth2RequestSignerFactory : IOAuth2RequestSignerFactory
    {
        private readonly IOAuth2ManagerFactory _oAuth2ManagerFactory;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ITime _time;
        private readonly IRandom _random;

        /// <summary>
        /// construct an OAuth2RequestSignerFactory
        /// </summary>
        /// <param name="oAuth2ManagerFactory">Used to construct oauth manager for requesting remote tokens</param>
        /// <param name="loggerFactory">Constructs a logger for the token request service</param>
        /// <param name="time">Holds times for expiration of existing token credentials, and creation timestamps for such credentials</param>
        /// <param name="random">Ensures similar request signers from the same provider don't all request remote credentials at once.
        /// Instead, signers on an equal time frame will be `time wise jiggered` at random (grace period expires within 1-3 minutes instead of 1) to prevent simultaneous server requests.
        /// </param>
        public OAuth2RequestSignerFactory(IOAuth2ManagerFactory oAuth2ManagerFactory, ILoggerFactory loggerFactory,
            ITime time, IRandom random)
        {
            Check.IsNotNull(oAuth2ManagerFactory, nameof(oAuth2ManagerFactory));
            Check.IsNotNull(loggerFactory, nameof(loggerFactory));
            Check.IsNotNull(time, nameof(time));
            Check.IsNotNull(random, nameof(random));

            _oAuth2ManagerFactory = oAuth2ManagerFactory;
            _loggerFactory = loggerFactory;
            _time = time;
            _random = random;
        }

        // IOAuth2RequestSignerFactory.Create()
        public IRestRequestSigner Create(IRestClientPipeline pipeline)
        {
            var tokenProvider = new OAuth2TokenProvider(_time, _oAuth2ManagerFactory.Create(pipeline));
            return new OAuth2RequestSigner(tokenProvider, _time, _random, _loggerFactory.CreateLogger<OAuth2RequestSigner>());
        }
    }
}
