/*
 * Checks that the host's sign-in singleton drives the sign-in adapters. An observer added through
 * AdWebServicesBaseAdapter records each notification, while logging in and out is done directly on
 * AdWebServicesBase.GetInstance(). The assertions compare the adapters' answers and the order of
 * the observer's calls.
 */
using Autodesk.Bim360.SSONETUI.Adapters;
using Autodesk.Bim360.SSONETUI.Adapters.Impl;
using Autodesk.Revit;

namespace Tests.Adapters;

public class SignInTests
{
    private sealed class Observer : IAdWebServicesObserver
    {
        public readonly List<string> Calls = new();
        public Guid GetId() => Guid.Empty;
        public void LoggedIn() => Calls.Add("in");
        public void LoggedOut() => Calls.Add("out");
        public void AccountCreated() => Calls.Add("created");
        public void TokenRefreshed() => Calls.Add("refreshed");
        public void ServerChanged() => Calls.Add("server");
        public bool AboutToLogout() => true;
        public void LoggingOut() => Calls.Add("logging out");
    }

    [Fact]
    public void SignInStateAndTokenReachTheAdaptersAndTheirObservers()
    {
        var services = new AdWebServicesBaseAdapter();
        var observer = new Observer();
        services.AddObserver(observer);

        // Logging in gives the observer "in", and from then on the UI adapter's Login reports true
        // and the token is "token-1".
        AdWebServicesBase.GetInstance().LogIn("user", "token-1");
        Assert.True(new AdWebServicesBaseUIAdapter().Login());
        Assert.Equal("token-1", services.GetOAuth2AccessToken());
        services.RefreshToken(true);
        // Logging out notifies "logging out" before "out". Afterwards the user id is empty and
        // Login reports false.
        AdWebServicesBase.GetInstance().LogOut();

        Assert.Equal("", services.GetUserId());
        Assert.False(new AdWebServicesBaseUIAdapter().Login());
        Assert.Equal(new[] { "in", "refreshed", "logging out", "out" }, observer.Calls);
    }
}
