using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Factory responsible for generating HttpClient instances on demand and reusing them on subsequent requests
    /// </summary>
    public sealed class HttpClientManagerFactory : IHttpClientManagerFactory
    {
        private readonly ConcurrentDictionary<string, Lazy<HttpClientManager>> _cachedClients = new ConcurrentDictionary<string, Lazy<HttpClientManager>>();

        /// <summary>
        /// Called to create a concrete instance of the factory product HttpClient as DI services aren't available
        /// to the pipeline at run time
        /// </summary>
        /// <param name="baseAddress">The Uri used to create the HttpClient instance</param>
        /// <param name="httpClientOptions">The pipeline options for this request scope</param>
        /// <returns>An HttpClient constructed for the presented base address</returns>
        public IHttpClientManager GetHttpClientManager(Uri baseAddress, HttpClientOptions httpClientOptions)
        {
            var baseUri = new Uri(baseAddress.GetComponents(UriComponents.Scheme | UriComponents.UserInfo | UriComponents.Host | UriComponents.Port, UriFormat.UriEscaped));
            var key = baseUri + httpClientOptions.CacheKey;

            return _cachedClients.GetOrAdd(key, _ => new Lazy<HttpClientManager>(() => new HttpClientManager(CreateClient(baseUri, httpClientOptions)))).Value;
        }

        /// <summary>
        /// Create a new HTTP client without using any factories
        /// </summary>
        /// <param name="baseAddress"></param>
        /// <param name="httpClientOptions"></param>
        /// <returns></returns>
        public HttpClient CreateClient(Uri baseAddress, HttpClientOptions httpClientOptions)
        {
            DecompressionMethods decompressionMethods = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            if (!httpClientOptions.AutomaticDecompression)
            {
                decompressionMethods = DecompressionMethods.None;
            }

            HttpMessageHandler httpMessageHandler = null;

            if (httpClientOptions.PooledConnectionLifetime.HasValue)
            {
                // Prepare a factory response to be shared across requests with this particular pipeline
                // associated with the particular base uri and cache key

                // Initialize the socket handler, since it's available
                var socketsHandler = new SocketsHttpHandler
                {
                    PooledConnectionLifetime = httpClientOptions.PooledConnectionLifetime.Value,
                    AutomaticDecompression = decompressionMethods,
                    AllowAutoRedirect = httpClientOptions.AllowAutoRedirect,
                    UseProxy = httpClientOptions.UseProxy ?? true,
                    UseCookies = httpClientOptions.UseCookies
                };

                if (httpClientOptions.MaxAutomaticRedirections != null)
                {
                    socketsHandler.MaxAutomaticRedirections = httpClientOptions.MaxAutomaticRedirections.Value;
                }

                // HttpClientHandler includes proxies by default
                if (httpClientOptions.ConnectionLimit != null)
                {
                    socketsHandler.MaxConnectionsPerServer = httpClientOptions.ConnectionLimit.Value;
                }

                if (httpClientOptions.SslProtocols != null)
                {
                    //Leaving these empty allows the OS to pick the protocols, which is what should happen by default
                    socketsHandler.SslOptions.EnabledSslProtocols = httpClientOptions.SslProtocols.Value;
                }

                httpMessageHandler = socketsHandler;
            }
            else
            {
                var clientHandler = new HttpClientHandler
                {
                    AutomaticDecompression = decompressionMethods,
                    AllowAutoRedirect = httpClientOptions.AllowAutoRedirect,
                    UseProxy = httpClientOptions.UseProxy ?? true,
                    UseCookies = httpClientOptions.UseCookies
                };

                if (httpClientOptions.MaxAutomaticRedirections != null)
                {
                    clientHandler.MaxAutomaticRedirections = httpClientOptions.MaxAutomaticRedirections.Value;
                }

                // HttpClientHandler includes proxies by default
                if (httpClientOptions.ConnectionLimit != null)
                {
                    clientHandler.MaxConnectionsPerServer = httpClientOptions.ConnectionLimit.Value;
                }

                if (httpClientOptions.SslProtocols != null)
                {
                    //Leaving these empty allows the OS to pick the protocols, which is what should happen by default
                    clientHandler.SslProtocols = httpClientOptions.SslProtocols.Value;
                }

                httpMessageHandler = clientHandler;
            }

            var httpClient = new HttpClient(httpMessageHandler)
            {
                Timeout = Timeout.InfiniteTimeSpan,
                BaseAddress = baseAddress
            };

            return httpClient;
        }

        public void Dispose()
        {
            foreach(var cachedClient in _cachedClients.Values)
            {
                cachedClient.Value.Dispose();
            }
            _cachedClients.Clear();
        }
    }
}
