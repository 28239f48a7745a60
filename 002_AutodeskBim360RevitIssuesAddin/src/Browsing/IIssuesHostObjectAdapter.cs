/*
 * Defines the methods a browser page calls through CefSharp. Most take an IJavascriptCallback
 * instead of returning a value, so the implementation answers the page later by invoking that
 * callback. Calls such as launchBrowser, launchHelp and addPushPin only carry data or commands one
 * way. getShowMcTrial is the only page-facing member that returns a value directly. Because it
 * extends IIssuesHostObjectInternals, one object serves both the page calls and the internal
 * refresh, reset, selection and notification hooks.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Browsing;
using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public interface IIssuesHostObjectAdapter : IIssuesHostObjectInternals
    {
        void getIsLoggedIn(IJavascriptCallback callback);
        void getIsEntitled(IJavascriptCallback callback);
        void getOAuth2Token(IJavascriptCallback callback);
        void launchBrowser(string url, bool sign);
        void launchHelp();
        void setRefreshCallback(IJavascriptCallback callback);
        void signIn(IJavascriptCallback callback);
        void startCollaboration(IJavascriptCallback callback);
        void addPushPin(string pushPinData);
        void clearPushPins();
        void createPushPin(IJavascriptCallback callback);
        void getModels(IJavascriptCallback callback);
        void removePushPin(string identifier);
        void selectPushPin(string identifier);
        void setPushPinSelectedCallback(IJavascriptCallback callback);
        void launchSelectModel();
        void launchViewOnline(ViewOnlineInitialState viewOnlineInitialState);
        void launchInformation();
        void setNotificationCallback(IJavascriptCallback callback);
        void togglePushpins(bool selected);
        void updatePushPin(string pushPinData);
        bool getShowMcTrial();
        void getActiveModel(IJavascriptCallback callback);
        void getFilters(IJavascriptCallback callback);
        void setFilters(string issueFilters);
    }
}
