/*
 * Entitlement, login and token queries; GetToken replies through a CefSharp JavaScript callback
 * rather than returning a value.
 */
using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface IRiaAuthorization
{
    bool GetIsEntitled();
    bool GetIsLoggedIn();
    string GetOAuth2Token();
    bool SignIn();
    void GetToken(IJavascriptCallback callback);
}
