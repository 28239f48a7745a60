using System;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http.Pipeline
{
    public static partial class RestClientPipelineBuilderExtensions
    {
        /// <summary>
        /// Warns when a client that sends OAuth 2.0 bearer tokens talks to its host over a scheme other than HTTPS.
        /// </summary>
        private static void CheckOAuth2OptionsUsingHttps(RestClientOptions options, ILogger log)
        {
            string scheme = options.Host?.Scheme;
            if (scheme != null && !string.Equals(scheme, "https", StringComparison.OrdinalIgnoreCase))
            {
                log.LogWarning("Client {PipelineName} sends OAuth 2.0 tokens to {Host} over {Scheme} instead of https",
                    options.Name, options.Host.Host, scheme);
            }
        }
    }
}
