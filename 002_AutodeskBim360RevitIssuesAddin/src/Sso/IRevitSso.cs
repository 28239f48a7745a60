/*
 * Single sign-on surface with login and logout events, login state, user id, token get and
 * refresh, and URL signing for the browser.
 */
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.Sso;

public interface IRevitSso
{
    event EventHandler LoggedIn;
    event EventHandler LoggingOut;

    bool IsLoggedIn { get; }

    string GetUserId();
    bool SignIn();
    string GetToken();
    void RefreshToken();
    string SignUrlForBrowser(string rawUrl, bool isEncoded = false);
}
