/*
 * Declares host operations for entitlement, login state, OAuth2 token, sign-in and adding push
 * pins.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public interface IIssuesHostCallbacks
    {

        bool GetIsEntitled();
        bool GetIsLoggedIn();

        string GetOAuth2Token();
        bool SignIn();
        void AddPushPin(string pushPinJson);
    }
}
