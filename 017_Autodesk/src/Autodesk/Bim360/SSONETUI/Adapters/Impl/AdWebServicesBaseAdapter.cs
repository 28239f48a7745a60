/*
 * Forwards each interface call to the host's single web-services object, converting observers to
 * the host's observer type and the environment value to a string.
 */
using Autodesk.Revit;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.SSONETUI.Adapters.Impl
{
    [ExcludeFromCodeCoverage]
    public class AdWebServicesBaseAdapter : Adapters.IAdWebServicesBase
    {
        /// <summary>
        /// GetInstance runs on every access rather than being cached, so each call reaches whatever
        /// instance the host returns then.
        /// </summary>
        private static Revit.AdWebServicesBase Instance => Revit.AdWebServicesBase.GetInstance();

        public void AddObserver(IAdWebServicesObserver ssoObserver)
        {
            // Each call wraps the observer anew; a null observer throws in the wrapper's
            // constructor before the host is reached.
            Instance.AddObserver(new AdWebServicesObserverAdapter(ssoObserver));
        }

        public string GetOAuth2AccessToken()
        {
            return Instance.GetOAuth2AccessToken();
        }

        public string GetExchangeUrl()
        {
            return Instance.GetExchangeUrl();
        }

        public string GetUserId()
        {
            return Instance.GetUserId();
        }

        public void RefreshToken(bool waitToFinish)
        {
            Instance.RefreshOAuth2Token(waitToFinish);
        }

        public string GetEnvironment()
        {
            return Instance.Environment.ToString();
        }

        public string GetSignedUrl(string destinationUrl, bool isEncoded = false)
        {
            return Instance.GetSignedURL(destinationUrl, isEncoded);
        }
    }
}
