/*
 * Forwards every call, whether from the embedded page's script object or from the host side, to
 * one wrapped IssuesHostObject, and adds no logic of its own. Calls that the wrapped object
 * handles asynchronously are started with Task.Run and never awaited, so the caller returns at
 * once while the work runs on a thread-pool thread. The other calls run synchronously on the
 * caller's thread. Disposing the adapter disposes the wrapped object, so the adapter owns it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Shared.Browsing;
using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Lowercase members serve the page's script calls and PascalCase members serve the host, all
    /// over the same wrapped object.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssuesHostObjectAdapter : IIssuesHostObjectAdapter, IIssuesHostObjectInternals, IDisposable
    {
        #region Fields And Constructors

        /// <summary>
        /// The only state: every call goes to this object, and it is disposed along with the
        /// adapter.
        /// </summary>
        private readonly IssuesHostObject _issuesHostObject;

        /// <summary>
        /// There is no null check, so a null argument fails only on the first forwarded call;
        /// Dispose tolerates it through the null-conditional call.
        /// </summary>
        public IssuesHostObjectAdapter(IssuesHostObject issuesHostObject)
        {
            _issuesHostObject = issuesHostObject;
        }

        #endregion

        #region Browsing Plug-in API

        public void addPushPin(string pushPinData)
        {
            _issuesHostObject.AddPushPin(pushPinData);
        }

        public void clearPushPins()
        {
            _issuesHostObject.ClearPushPins();
        }

        /// <summary>
        /// Kept so the page can still call it; the callback is ignored and never invoked.
        /// </summary>
        public void createPushPin(IJavascriptCallback callback)
        {
            // Obsoleted. Do Nothing.
        }

        public void getFilters(IJavascriptCallback callback)
        {
            // Returns before the filters are fetched, and ConfigureAwait(false) keeps the
            // continuation off any captured context; the other Task.Run wrappers below work the
            // same way.
            Task.Run(async () => await _issuesHostObject.GetFilters(callback).ConfigureAwait(false));
        }

        public void setFilters(string issueFilters)
        {
            _issuesHostObject.SetFilters(issueFilters);
        }

        public void getIsEntitled(IJavascriptCallback callback)
        {
            Task.Run(async () => await _issuesHostObject.GetIsEntitled(callback).ConfigureAwait(false));
        }

        public void getIsLoggedIn(IJavascriptCallback callback)
        {
            Task.Run(async () => await _issuesHostObject.GetIsLoggedIn(callback).ConfigureAwait(false));
        }

        /// <summary>
        /// Unlike its neighbours, this runs synchronously on the calling thread.
        /// </summary>
        public void getModels(IJavascriptCallback callback)
        {
            _issuesHostObject.GetModels(callback);
        }

        public void getOAuth2Token(IJavascriptCallback callback)
        {
            Task.Run(async () => await _issuesHostObject.GetOAuth2Token(callback).ConfigureAwait(false));
        }

        public void launchBrowser(string url, bool sign)
        {
            _issuesHostObject.LaunchBrowser(url, sign);
        }

        public void launchHelp()
        {
            _issuesHostObject.LaunchHelp();
        }

        public void launchInformation()
        {
            _issuesHostObject.LaunchInformation();
        }

        public void togglePushpins(bool selected)
        {
            _issuesHostObject.TogglePushpins(selected);
        }

        public void removePushPin(string identifier)
        {
            _issuesHostObject.RemovePushPin(identifier);
        }

        public void setRefreshCallback(IJavascriptCallback callback)
        {
            _issuesHostObject.SetRefreshCallback(callback);
        }

        public void signIn(IJavascriptCallback callback)
        {
            Task.Run(async () => await _issuesHostObject.SignIn(callback).ConfigureAwait(false));
        }

        public void startCollaboration(IJavascriptCallback callback)
        {
            // Obsoleted. Do Nothing.
        }

        public void selectPushPin(string identifier)
        {
            // Selection started by the page goes to IssuesUiSelectPushPin, while selection started
            // by the host in SelectPushPin goes to RevitSelectPushPin instead.
            _issuesHostObject.IssuesUiSelectPushPin(identifier);
        }

        public void setPushPinSelectedCallback(IJavascriptCallback callback)
        {
            _issuesHostObject.SetPushPinSelectedCallback(callback);
        }
        #endregion

        /// <summary>
        /// Returns true as soon as the refresh is queued, whatever the refresh's outcome.
        /// </summary>
        public bool RefreshPageContents()
        {
            Task.Run(async () => await _issuesHostObject.RefreshPageContents().ConfigureAwait(false));

            return true;
        }

        public void Reset()
        {
            _issuesHostObject.Reset();
        }

        public void SelectPushPin(string identifier)
        {
            Task.Run(async () => await _issuesHostObject.RevitSelectPushPin(identifier).ConfigureAwait(false));
        }

        /// <summary>
        /// Read from the wrapped object on every access; nothing is cached here.
        /// </summary>
        public bool IsRefreshCallbackAvailable => _issuesHostObject.IsRefreshCallbackAvailable;

        public void launchSelectModel()
        {
            _issuesHostObject.LaunchSelectModel();
        }

        public void launchViewOnline(ViewOnlineInitialState viewOnlineInitialState)
        {
            _issuesHostObject.LaunchViewOnline(viewOnlineInitialState);
        }

        public void setNotificationCallback(IJavascriptCallback callback)
        {
            _issuesHostObject.SetNotificationCallback(callback);
        }

        public void Notify(string level, string message)
        {
            Task.Run(async () => await _issuesHostObject.Notify(level, message).ConfigureAwait(false));
        }

        public void updatePushPin(string pushPinData)
        {
            _issuesHostObject.UpdatePushPin(pushPinData);
        }
        
        /// <summary>
        /// Returns its value synchronously to the page, so the call waits for the wrapped object's
        /// answer.
        /// </summary>
        public bool getShowMcTrial()
        {
            return _issuesHostObject.GetShowMcTrial();
        }

        public void getActiveModel(IJavascriptCallback callback)
        {
            Task.Run(async () => await _issuesHostObject.GetActiveModelAsync(callback).ConfigureAwait(false));
        }

        /// <summary>
        /// Suppressing finalization lets a subclass that adds a finalizer skip it once the adapter
        /// is disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the wrapped object; with disposing false, as
            // from a finalizer, it is left alone.
            if (disposing)
            {
                _issuesHostObject?.Dispose();
            }
        }
    }
}
