/*
 * Holds the arguments of a client operation's earlier event together with the operation's
 * exception, if any.
 */
using System;
using System.ServiceModel;

namespace Autodesk.DesktopConnector.API.Utils
{
    internal sealed partial class WcfClientOperationPostEventArgs<TProxy, TChannel>
        where TProxy : ClientBase<TChannel>, ICommunicationObject
        where TChannel : class
    {
        /// <summary>
        /// A null preEventArgs hands the base a null proxy.
        /// </summary>
        public WcfClientOperationPostEventArgs(WcfClientOperationPreEventArgs<TProxy, TChannel> preEventArgs, Exception operationException)
            : base(preEventArgs?.Proxy)
        {
            PreEventArgs = preEventArgs;
            OperationException = operationException;
        }
    }
}
