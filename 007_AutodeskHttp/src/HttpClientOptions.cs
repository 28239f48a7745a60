/*
 * Collects settings for building an HTTP client and derives a CacheKey string by concatenating
 * several of them. Timeout is validated on every assignment, so an out-of-range value throws
 * before it is stored.
 */
using Autodesk.Extensions;
using System;
using System.Globalization;
using System.Net.Http;
using System.Security.Authentication;

namespace Autodesk.Http
{
    public class HttpClientOptions
    {
        /// <summary>
        /// Timeout.Infinite is -1, so the infinite value is -1 ms; MaxTimeout is int.MaxValue
        /// milliseconds, about 24.8 days.
        /// </summary>
        private static readonly TimeSpan InfiniteTimeout = TimeSpan.FromMilliseconds(System.Threading.Timeout.Infinite);
        private static readonly TimeSpan MaxTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
        private TimeSpan? _timeout = null;
        public TimeSpan? Timeout
        {
            get => _timeout;
            set
            {
                ValidateTimeout(value);
                _timeout = value;
            }
        }

        private static void ValidateTimeout(TimeSpan? timeout)
        {
            timeout.IsNotNull(nameof(timeout));

            // Accepts exactly -1 ms, or a span above zero and no larger than MaxTimeout: zero and
            // -2 ms throw, while 1 ms and -1 ms pass.
            if (timeout != InfiniteTimeout &&
                (timeout <= TimeSpan.Zero || timeout > MaxTimeout))
            {
                throw new ArgumentOutOfRangeException(
                    nameof(timeout),
                    timeout,
                    $"Timeout should be greater than zero and less than {MaxTimeout}, or infinite, represented by {InfiniteTimeout}");
            }
        }

        public bool? UseProxy { get; set; }
        public bool UseCookies { get; set; } = false;
        public bool AutomaticDecompression { get; set; } = true;
        public int? ConnectionLimit { get ; set ; }
        public bool AllowAutoRedirect { get; set; }
        public int? MaxAutomaticRedirections { get; set; }
        public SslProtocols? SslProtocols { get; set; }
        /// <summary>
        /// Nullables with no value render as empty text and bools as True or False. With the
        /// defaults (decompression on, redirects off, all nullables unset), the key is therefore
        /// "TrueFalse".
        /// </summary>
        public string CacheKey => AutomaticDecompression.ToString(CultureInfo.InvariantCulture) +
                                  UseProxy.ToString() +
                                  Timeout.ToString() +
                                  ConnectionLimit.ToString() +
                                  SslProtocols.ToString() +
                                  AllowAutoRedirect.ToString(CultureInfo.InvariantCulture) +
                                  MaxAutomaticRedirections.ToString();
        public TimeSpan? PooledConnectionLifetime { get; set; } = null;
    }
}
