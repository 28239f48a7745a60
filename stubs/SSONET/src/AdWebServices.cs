// Stand-in for the host CAD application's sign-in service. It is not a sign-in service: it keeps a signed-in or
// signed-out state and the token the host program gives it, and tells the observers when that changes.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.SSONET
{
    public interface IAdWebServicesObserver
    {
        Guid GetId();
        void LoggedIn();
        void LoggedOut();
        void AccountCreated();
        void TokenRefreshed();
        void ServerChanged();
        bool AboutToLogout();
        void LoggingOut();
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.SSONET;

    public enum AdWebServicesEnvironment
    {
        Production,
        Staging,
        Development
    }

    public class AdWebServicesBase
    {
        private static readonly AdWebServicesBase Instance = new();
        private readonly List<IAdWebServicesObserver> _observers = new();
        private string _userId = string.Empty, _token = string.Empty;

        private AdWebServicesBase() { }

        public AdWebServicesEnvironment Environment { get; set; } = AdWebServicesEnvironment.Production;

        /// <summary>The exchange address handed to signed-in users (set by the host program).</summary>
        public string ExchangeUrl { get; set; } = string.Empty;

        public bool IsLoggedIn => _userId.Length > 0;

        public static AdWebServicesBase GetInstance() => Instance;

        public void AddObserver(IAdWebServicesObserver observer)
        {
            lock (_observers)
            {
                _observers.RemoveAll(o => o.GetId() == observer.GetId());
                _observers.Add(observer);
            }
        }

        public string GetUserId() => _userId;
        public string GetOAuth2AccessToken() => _token;
        public string GetExchangeUrl() => IsLoggedIn ? ExchangeUrl : string.Empty;

        /// <summary>A signed URL opens the destination signed in; the stand-in has no one to sign, so it is the destination.</summary>
        public string GetSignedURL(string destinationUrl, bool isEncoded) =>
            isEncoded ? Uri.UnescapeDataString(destinationUrl) : destinationUrl;

        /// <summary>Signs a user in with a token (used by the host program).</summary>
        public void LogIn(string userId, string token)
        {
            _userId = userId ?? throw new ArgumentNullException(nameof(userId));
            _token = token ?? string.Empty;
            Notify(o => o.LoggedIn());
        }

        /// <summary>Signs the user out unless an observer objects (used by the host program).</summary>
        public bool LogOut()
        {
            bool allowed = true;
            Notify(o => allowed &= o.AboutToLogout());
            if (!allowed)
            {
                return false;
            }

            Notify(o => o.LoggingOut());
            _userId = _token = string.Empty;
            Notify(o => o.LoggedOut());
            return true;
        }

        /// <summary>Replaces the token of the signed-in user, as a refresh does (used by the host program).</summary>
        public void SetToken(string token)
        {
            _token = token ?? string.Empty;
            Notify(o => o.TokenRefreshed());
        }

        /// <summary>The token is kept as the host program set it; observers hear of the refresh.</summary>
        public void RefreshOAuth2Token(bool waitToFinish)
        {
            if (IsLoggedIn)
            {
                Notify(o => o.TokenRefreshed());
            }
        }

        public void RefreshToken(bool waitToFinish) => RefreshOAuth2Token(waitToFinish);

        private void Notify(Action<IAdWebServicesObserver> action)
        {
            IAdWebServicesObserver[] observers;
            lock (_observers)
            {
                observers = _observers.ToArray();
            }

            foreach (var observer in observers)
            {
                action(observer);
            }
        }
    }

    public class AdWebServicesBaseUI
    {
        private static readonly AdWebServicesBaseUI Instance = new();

        private AdWebServicesBaseUI() { }

        public static AdWebServicesBaseUI GetInstance() => Instance;

        /// <summary>The sign-in dialog: with no user to type in it, it succeeds only for a user the host program signed in.</summary>
        public bool Login() => AdWebServicesBase.GetInstance().IsLoggedIn;
    }
}
