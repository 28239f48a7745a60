using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Adapter for dispatching commands on the UI thread.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DispatcherAdapter : IDispatcherAdapter
    {
        private readonly Dispatcher _internal;

        /// <summary>
        /// Initializes a new instance of the <see cref="DispatcherAdapter"/> class.
        /// </summary>
        /// <param name="dispatcher">Dispatcher used to delegate execution of the provided action.</param>
        public DispatcherAdapter(Dispatcher dispatcher)
        {
            _internal = dispatcher;
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task BeginInvoke(Delegate method, params object[] args)
        {
            return _internal.BeginInvoke(method, args).Task;
        }

        /// <inheritdoc/>
        public void Invoke(Action callback)
        {
            _internal.Invoke(callback);
        }
    }
}
