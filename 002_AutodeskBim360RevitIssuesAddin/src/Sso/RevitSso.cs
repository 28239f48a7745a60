/*
 * Adapts the host's web services and their sign-in UI to the add-in's sign-in interface. Queries,
 * sign-in and URL signing pass straight through to the host. The constructor registers the
 * instance as an observer, so the host's login and logging-out notifications are raised again as
 * the LoggedIn and LoggingOut events, and the other notifications are received and ignored.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.SSONETUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Sso;

/// <summary>
/// The host's sign-in service as the add-in sees it: the signed-in user, the token, signed URLs, and
/// the sign-in and sign-out notices.
/// </summary>
public class RevitSso : IRevitSso, IAdWebServicesObserver
{
    private readonly IAdWebServicesBase _webServices;
    private readonly IAdWebServicesBaseUI _webServicesUI;

    public RevitSso(IAdWebServicesBase webServices, IAdWebServicesBaseUI webServicesUI)
    {
        Check.IsNotNull(webServices, nameof(webServices));
        Check.IsNotNull(webServicesUI, nameof(webServicesUI));

        _webServices = webServices;
        _webServicesUI = webServicesUI;
        // Notifications can arrive as soon as construction ends, and nothing in this class removes
        // the registration.
        _webServices.AddObserver(this);
    }

    public event EventHandler LoggedIn;
    public event EventHandler LoggingOut;

    /// <summary>
    /// A null or empty user id counts as signed out.
    /// </summary>
    public bool IsLoggedIn => !string.IsNullOrEmpty(_webServices.GetUserId());

    public string GetUserId() => _webServices.GetUserId();

    public bool SignIn() => _webServicesUI.Login();

    public string GetToken() => _webServices.GetOAuth2AccessToken();

    public void RefreshToken() => _webServices.RefreshToken(true);

    public string SignUrlForBrowser(string rawUrl, bool isEncoded = false) => _webServices.GetSignedUrl(rawUrl, isEncoded);

    #region IAdWebServicesObserver

    Guid IAdWebServicesObserver.GetId() => Constants.SsoObserverGuid;

    void IAdWebServicesObserver.LoggedIn() => LoggedIn?.Invoke(this, EventArgs.Empty);

    void IAdWebServicesObserver.LoggedOut()
    {
    }

    void IAdWebServicesObserver.AccountCreated()
    {
    }

    void IAdWebServicesObserver.TokenRefreshed()
    {
    }

    void IAdWebServicesObserver.ServerChanged()
    {
    }

    bool IAdWebServicesObserver.AboutToLogout() => true;

    void IAdWebServicesObserver.LoggingOut() => LoggingOut?.Invoke(this, EventArgs.Empty);

    #endregion
}
