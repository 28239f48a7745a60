/*
 * Keeps one refresh callback registered by the embedded page and invokes it to reload page
 * contents. Registering a new callback disposes the old one first, and Reset or Dispose release
 * it.
 */
using CefSharp;
using System;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class RiaRefreshableHostObject : IRiaRefreshableHostObject, IDisposable
    {
        private IJavascriptCallback? _refreshCallback;

        public bool IsRefreshCallbackAvailable => _refreshCallback != null && _refreshCallback.CanExecute;

        public bool RefreshPageContents()
        {
            // Fire-and-forget on the thread pool, so true returns before the refresh runs, even
            // with no callback, and its exceptions never reach the caller.
            Task.Run(async () => await RefreshPageContentsAsync().ConfigureAwait(false));
            return true;
        }

        public async Task RefreshPageContentsAsync()
        {
            if (IsRefreshCallbackAvailable)
            {
                await _refreshCallback!.ExecuteAsync().ConfigureAwait(false);
            }
        }

        public void Reset()
        {
            _refreshCallback?.Dispose();
            _refreshCallback = null;
        }

        public void SetRefreshCallback(IJavascriptCallback callback)
        {
            // Disposes the previous callback before replacing it.
            Reset();
            _refreshCallback = callback;
        }

        #region Dispose pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _refreshCallback?.Dispose();
            }
        }
        #endregion
    }
}
