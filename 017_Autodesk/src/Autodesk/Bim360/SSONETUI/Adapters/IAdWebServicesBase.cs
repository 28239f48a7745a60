/*
 * Declares the token, user, environment and signed-URL calls that add-in code makes on the web
 * services, so tests can mock them.
 */
namespace Autodesk.Bim360.SSONETUI.Adapters
{
    /// <summary>
    /// Abstraction of a Autodesk.Revit AdWebServicesBase type. 
    /// This avoids DI containers having to drag in the assembly, and allows developers to mock the methods.
    /// </summary>
    public interface IAdWebServicesBase
    {
        void AddObserver(IAdWebServicesObserver ssoObserver);

        string GetOAuth2AccessToken();

        string GetExchangeUrl();

        string GetUserId();

        /// <summary>
        /// waitToFinish is handed to the host's refresh call as is.
        /// </summary>
        void RefreshToken(bool waitToFinish);

        string GetEnvironment();

        string GetSignedUrl(string destinationUrl, bool isEncoded = false);
    }
}
