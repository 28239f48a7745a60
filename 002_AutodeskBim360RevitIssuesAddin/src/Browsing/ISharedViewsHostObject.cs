using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// interface to the host object for the shared views
    /// these are the functions available for the tandem javascript
    /// </summary>
    public interface ISharedViewsHostObject
    {
        /// <summary>
        /// determines if they are logged in
        /// </summary>
        /// <param name="callback">callback to handle the returned status</param>
        void getIsLoggedIn(IJavascriptCallback callback);

        /// <summary>
        /// gets whether or not they are entitled to issues
        /// </summary>
        /// <param name="callback">callback to invoke with the result value</param>
        void getIsEntitled(IJavascriptCallback callback);

        /// <summary>
        /// gets they oauth2 token for api calls from javascript
        /// </summary>
        /// <param name="callback">callback to invoke with the result</param>
        void getOAuth2Token(IJavascriptCallback callback);

        /// <summary>
        /// launches the browser to the specified url
        /// </summary>
        /// <param name="url">url to launch</param>
        /// <param name="sign">whether or not to sign with oauth2</param>
        void launchBrowser(string url, bool sign);

        /// <summary>
        /// launches the help
        /// </summary>
        void launchHelp();

        /// <summary>
        /// sets the refresh callback - this is signaled when the ui thinks we need to refresh after returning
        /// from a browser on signin or login
        /// </summary>
        /// <param name="callback">the callback</param>
        void setRefreshCallback(IJavascriptCallback callback);

        /// <summary>
        /// signs in the current user
        /// </summary>
        /// <param name="callback">callback to invoke with result - this is an object with a success property true or false</param>
        void signIn(IJavascriptCallback callback);

        /// <summary>
        /// starts a collaboration
        /// </summary>
        /// <param name="callback">callback to invoke with result - this is an object with a success property</param>
        void startCollaboration(IJavascriptCallback callback);
    }
}
