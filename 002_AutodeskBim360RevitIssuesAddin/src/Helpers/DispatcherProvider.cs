/*
 * Captures the dispatcher of the thread that calls Initialize, wraps it in an adapter, and hands
 * that adapter out later; Initialize must run exactly once before any ResolveDispatcher call.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Default implementation for providing the dispatcher used to execute actions on the UI thread.
    /// </summary>
    public class DispatcherProvider : IDispatcherProvider
    {
        private DispatcherAdapter _dispatcher;

        /// <inheritdoc/>
        public void Initialize()
        {
            if (_dispatcher != null)
            {
                throw new InvalidOperationException("The dispatcher provider should only be initialised once on the UI thread.");
            }

            // CurrentDispatcher belongs to the calling thread, which is why this must be called on
            // the UI thread.
            _dispatcher = new DispatcherAdapter(System.Windows.Threading.Dispatcher.CurrentDispatcher);
        }

        /// <inheritdoc/>
        public IDispatcherAdapter ResolveDispatcher()
        {
            if (_dispatcher == null)
            {
                throw new InvalidOperationException("The dispacher provider must be initialized on the UI thread before resolution.");
            }

            return _dispatcher;
        }
    }
}
