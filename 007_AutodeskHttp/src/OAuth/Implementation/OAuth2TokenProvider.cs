/*
 * Caches one token query per distinct set of credentials, so concurrent callers with equivalent
 * credentials share a single request to the manager. Credentials are matched by a string built
 * from their scopes, key, token, secret and token secret. QueryToken reuses the stored query while
 * it is neither faulted nor cancelled and is either still running or finished less than two
 * seconds ago. Otherwise it stores a new query. InvalidateToken drops the entry so that the next
 * call starts a new query.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Autodesk.Extensions.Collections;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Takes credentials and provides OAuth2 bearer tokens
    /// </summary>
    public sealed class OAuth2TokenProvider : IOAuth2TokenProvider
    {
        private class CredentialsEquality : IEqualityComparer<IRestRequestCredentials>
        {
            public bool Equals(IRestRequestCredentials x, IRestRequestCredentials y)
            {
                var first = this.GetUniqueCredentialsComponents(x);
                var second = this.GetUniqueCredentialsComponents(y);

                return string.Equals(first, second);
            }

            /// <summary>
            /// Hashes the same string that Equals compares, so hashing agrees with equality in the
            /// dictionary.
            /// </summary>
            public int GetHashCode(IRestRequestCredentials obj)
            {
                var components = this.GetUniqueCredentialsComponents(obj);
                return components.GetHashCode();
            }

            /// <summary>
            /// Joins the scopes followed by key, token, secret and token secret with no separator.
            /// Scope order therefore matters: the same scopes listed in another order give a
            /// different string and a separate cache entry.
            /// </summary>
            private string GetUniqueCredentialsComponents(IRestRequestCredentials obj)
            {
                return string.Join("",
                    obj.Scopes.Concat(obj.Key.AsEnumerable())
                    .Concat(obj.Token.AsEnumerable())
                    .Concat(obj.Secret.AsEnumerable())
                    .Concat(obj.TokenSecret.AsEnumerable()));
            }
        }

        /// <summary>
        /// A finished query is reused for just under two seconds. For example, a query completed at
        /// t=0 s is reused by a call at t=1.5 s, but a call at t=2 s gets a new query.
        /// </summary>
        private static readonly TimeSpan Staleness = TimeSpan.FromSeconds(2); // staleness window for cached generations

        private readonly ITime _time;
        private readonly IOAuth2Manager _manager;
        private readonly ConcurrentDictionary<IRestRequestCredentials, OAuth2TokenQuery> _tokenAccess = new ConcurrentDictionary<IRestRequestCredentials, OAuth2TokenQuery>(new CredentialsEquality());

        /// <summary>
        /// Construct an OAuth2TokenProvider
        /// </summary>
        /// <param name="time"></param>
        /// <param name="manager"></param>
        public OAuth2TokenProvider(ITime time, IOAuth2Manager manager)
        {
            Check.IsNotNull(time, nameof(time));
            Check.IsNotNull(manager, nameof(manager));

            _time = time;
            _manager = manager;
        }

        // IOAuth2TokenProvider.Dispose()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public void Dispose()
        {
            _manager.Dispose();
        }

        // IOAuth2TokenProvider.QueryToken()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public async Task<TokenResponse> QueryToken(IRestRequestCredentials credentials, CancellationToken ct)
        {
            // Only the value stored by AddOrUpdate is returned, so callers with equivalent
            // credentials await the same query. A faulted or cancelled query, or one that finished
            // two or more seconds ago, is replaced rather than reused.
            var query =
                _tokenAccess.AddOrUpdate(
                    credentials,
                    newcreds => new OAuth2TokenQuery(_manager, _time, newcreds),
                    (newcreds, oldControl) =>
                        !oldControl.Response.IsFaulted && !oldControl.Response.IsCanceled && // not error / cancelled
                        (!oldControl.QueryCompletedAt.HasValue || oldControl.QueryCompletedAt.Value + Staleness > _time.GetCurrentDateTimeUtc())  // but query still in-flight or not very old
                        ? oldControl
                        : new OAuth2TokenQuery(_manager, _time, newcreds)
                );

            // A failure in the shared query reaches every caller awaiting it. The faulted entry is
            // replaced on the next call.
            return await query.Response.ConfigureAwait(false);
        }

        // IOAuth2TokenProvider.InvalidateToken()
        // ReSharper disable once MemberHidesStaticFromOuterClass
        public void InvalidateToken(IRestRequestCredentials credentials)
        {
            // Removing the entry forces the next QueryToken for equivalent credentials to start a
            // new query, even inside the staleness window.
            _tokenAccess.TryRemove(credentials, out _);
        }
    }
}
