/*
 * Adapts IRevitSso for the web pages. Login state and sign-in are passed straight through,
 * entitlement equals being logged in, and the OAuth2 token is handed to a JavaScript callback.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using CefSharp;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class RiaAuthorization : IRiaAuthorization
    {
        private readonly IRevitSso _sso;

        public RiaAuthorization(IRevitSso sso)
        {
            _sso = sso;
        }

        #region Implementation of IRiaAuthorization

        public bool GetIsEntitled()
        {
            return GetIsLoggedIn();
        }

        public bool GetIsLoggedIn()
        {
            return _sso.IsLoggedIn;
        }

        public string GetOAuth2Token()
        {
            return _sso.GetToken();
        }

        public bool SignIn()
        {
            return _sso.SignIn();
        }

        [ExcludeFromCodeCoverage]
        public void GetToken(IJavascriptCallback callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }
            // Returns at once. The token is delivered on the thread pool, and any exception from
            // GetTokenAsync is not observed by the caller.
            Task.Run(async () => await GetTokenAsync(callback).ConfigureAwait(false));
        }

        public async Task GetTokenAsync(IJavascriptCallback callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            // A callback that cannot run is disposed without fetching a token. Otherwise the using
            // block disposes it after execution, even if execution fails.
            if (!callback.CanExecute)
            {
                callback.Dispose();
                return;
            }
            using (callback)
            {
                var token = GetOAuth2Token();
                await callback.ExecuteAsync(token).ConfigureAwait(false);
            }
        }

        #endregion
    }
}
