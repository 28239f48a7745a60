using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.ServiceModel;

namespace Autodesk.DesktopConnector.API.Utils
{
    #region WcfClientBase

    /// <summary>
    /// A WCF client base that allows other code to be notified before and after method calls are performed.
    /// </summary>
    /// <typeparam name="TProxy">The type of the proxy that is surfaced to the client of this API e.g ContextProxy</typeparam>
    /// <typeparam name="TChannel">The type of the comunication channel between the client and service e.g IContextChannel</typeparam>
    internal abstract class WcfClientBase<TProxy, TChannel> where TProxy : ClientBase<TChannel>, ICommunicationObject where TChannel : class
    {
        internal event EventHandler<WcfClientOperationPreEventArgs<TProxy, TChannel>> OnPreOperation;
        internal event EventHandler<WcfClientOperationPostEventArgs<TProxy, TChannel>> OnPostOperation;
        internal event EventHandler<WcfClientOperationPreEventArgs<TProxy, TChannel>> OnDisposeOperationScope;

        /// <summary>
        /// Internal constructor to ensure no client can ever inherit from this class.
        /// Just a guard for future changes.
        /// </summary>
        protected internal WcfClientBase()
        {
            
        }

        private void FirePreEvent(WcfClientOperationPreEventArgs<TProxy, TChannel> args)
        {
            OnPreOperation?.Invoke(this, args);
        }

        private void FirePostEvent(WcfClientOperationPostEventArgs<TProxy, TChannel> args)
        {
            // Surface any exceptions, but not before calling appropriate subscribers if any.
            var evt = OnPostOperation;
            if (evt == null) return;
            ExceptionDispatchInfo exceptionToSurface = null;
            foreach (var handler in evt.GetInvocationList().Cast<EventHandler<WcfClientOperationPostEventArgs<TProxy, TChannel>>>())
            {
                try
                {
                    handler.Invoke(this, args);
                }
                catch (Exception ex)
                {
                    if (exceptionToSurface == null)
                    {
                        exceptionToSurface = ExceptionDispatchInfo.Capture(ex);
                    }
                }
            }
            exceptionToSurface?.Throw();
        }

        private void FireDisposeOperationScopeEvent(WcfClientOperationPreEventArgs<TProxy, TChannel> args)
        {
            OnDisposeOperationScope?.Invoke(this, args);
        }

        internal WcfClientOperationPreEventArgs<TProxy, TChannel> PreOperation(TProxy proxy)
        {
            var args = new WcfClientOperationPreEventArgs<TProxy, TChannel>(proxy);
            FirePreEvent(args);
            return args;
        }

        internal void DisposeOperationScope(WcfClientOperationPreEventArgs<TProxy, TChannel> preEventArgs)
        {
            FireDisposeOperationScopeEvent(preEventArgs);
        }

        internal WcfClientOperationPostEventArgs<TProxy, TChannel> PostOperation(TProxy proxy,
            WcfClientOperationPreEventArgs<TProxy, TChannel> preEventArgs, Exception operationException)
        {
            var args = new WcfClientOperationPostEventArgs<TProxy, TChannel>(preEventArgs, operationException);
            FirePostEvent(args);
            return args;
        }
    }

    #endregion

    #region EventArgs

    /// <summary>
    /// Base class for <see cref="WcfClientBase{TProxy,TChannel}"/> event args.
    /// </summary>
    internal class WcfClientOperationBaseEventArgs : EventArgs
    {
        public WcfClientOperationBaseEventArgs()
        {
        }
    }

    /// <summary>
    /// Generic base <see cref="EventArgs"/> for <see cref="WcfClientBase{TProxy,TChannel}"/> method invocations related events.
    /// </summary>
    /// <typeparam name="TProxy">The type of proxy whose method was invoked.</typeparam>
    /// <typeparam name="TChannel">The base type of the underlying communication channel used by the proxy.</typeparam>
    internal abstract class WcfClientOperationBaseEventArgs<TProxy, TChannel> : WcfClientOperationBaseEventArgs
        where TProxy : ClientBase<TChannel>, ICommunicationObject
        where TChannel : class
    {
        protected WcfClientOperationBaseEventArgs(TProxy proxy)
        {
            Proxy = proxy;
        }

        public TProxy Proxy { get; }
    }

    /// <summary>
    /// Provides information about a method invocation. The event is fired just prior to a method invocation.
    /// </summary>
    /// <typeparam name="TProxy">The type of proxy whose method was invoked.</typeparam>
    /// <typeparam name="TChannel">The base type of the underlying communication channel used by the proxy.</typeparam>
    internal sealed class WcfClientOperationPreEventArgs<TProxy, TChannel> : WcfClientOperationBaseEventArgs<TProxy, TChannel>
        where TProxy : ClientBase<TChannel>, ICommunicationObject
        where TChannel : class
    {
        public WcfClientOperationPreEventArgs(TProxy proxy)
            : base(proxy)
        {
        }
    }

    /// <summary>
    /// Provides information about a method invocation. The event is fired just after a method invocation.
    /// </summary>
    /// <typeparam name="TProxy">The type of proxy whose method was invoked.</typeparam>
    /// <typeparam name="TChannel">The base type of the underlying communication channel used by the proxy.</typeparam>
    internal sealed partial class WcfClientOperationPostEventArgs<TProxy, TChannel> : WcfClientOperationBaseEventArgs<TProxy, TChannel>
        where TProxy : ClientBase<TChannel>, ICommunicationObject
        where TChannel : class
    {
        /// <summary>
        /// The method pre-invoke <see cref="WcfClientBase{TProxy,TChannel}"/> event args for the invokation this post 
        /// instance of <see cref="WcfClientOperationPreEventArgs{TProxy,TChannel}"/> provides information about.
        /// If no <see cref="WcfClientBase{TProxy,TChannel}.OnPreOperation"/> were registered this property will return null. 
        /// </summary>
        public WcfClientOperationPreEventArgs<TProxy, TChannel> PreEventArgs { get; }

        /// <summary>
        /// If an operation throws a fault exception it is surfaced here along with any exception thrown byh the pre operation event.
        /// </summary>
        public Exception OperationException { get; }
    }

    #endregion

    internal static class WcfClientExtensions
    {
        /// <summary>
        /// The method provides a way to use (wrap) the WCF proxy operation using the specified operation in a <see cref="IDisposable"/> pattern.
        /// This function allows us to wrap operations as follows
        ///     using (this.OperationContextScope = new OperationContextScope((IContextChannel)this.HubExtension.InnerChannel))
        ///             {
        ///                 MessageHeader.CreateHeader();
        ///                 OperationContext.Current.OutgoingMessageHeaders.Add();
        ///                 this.HubExtension.Login();
        ///             }
        /// The callers to this method are shielded from the fact that an extra hop takes place in doing so.
        /// </summary>
        /// <typeparam name="TProxy">The type of the proxy hub proxy</typeparam>
        public static Action RegisterOperationUsing<TProxy, TChannel>(this WcfClientBase<TProxy, TChannel> clientBase, Func<WcfClientOperationPreEventArgs<TProxy, TChannel>, IDisposable> usingOperation)
            where TProxy : ClientBase<TChannel>, ICommunicationObject
            where TChannel : class
        {
            if (clientBase == null) throw new ArgumentNullException("clientBase");
            if (usingOperation == null) throw new ArgumentNullException("usingOperation");

            var usingContext = new UsingContext();
            var preHandler = new EventHandler<WcfClientOperationPreEventArgs<TProxy, TChannel>>(
                (s, a) => UsingPre(a, usingOperation, usingContext));

            var disposeHandler = new EventHandler<WcfClientOperationPreEventArgs<TProxy, TChannel>>(
                (s, a) => UsingDispose(a, usingContext));

            clientBase.OnPreOperation += preHandler;
            clientBase.OnDisposeOperationScope += disposeHandler;

            return () =>
            {
                clientBase.OnPreOperation -= preHandler;
                clientBase.OnDisposeOperationScope -= disposeHandler;
            };
        }

        private static void UsingPre<TProxy, TChannel>(WcfClientOperationPreEventArgs<TProxy, TChannel> preEventArgs, Func<WcfClientOperationPreEventArgs<TProxy, TChannel>, IDisposable> usingOperation, UsingContext usingContext)
            where TProxy : ClientBase<TChannel>, ICommunicationObject
            where TChannel : class
        {
            var disposable = usingOperation(preEventArgs);
            if (disposable == null)
                throw new InvalidOperationException("usingOperation unexpectedly returned null");
            usingContext.SetDisposable(disposable, preEventArgs);
        }

        private static void UsingDispose<TProxy, TChannel>(WcfClientOperationPreEventArgs<TProxy, TChannel> preEventArgs, UsingContext usingContext)
            where TProxy : ClientBase<TChannel>, ICommunicationObject
            where TChannel : class
        {
            usingContext.GetAndRemoveDisposable(preEventArgs)?.Dispose();
        }

        /// <summary>
        /// Tracks the disposable taken out to create the using() {}  block in the UsingPre and the release of it in UsingDispose
        /// </summary>
        private class UsingContext
        {
            // We use (Conditional)WeakTable to ensure that we do not hold on to objects our users have discarded
            private readonly System.Runtime.CompilerServices.ConditionalWeakTable<WcfClientOperationBaseEventArgs, IDisposable> _mapPreEventToDisposable = new System.Runtime.CompilerServices.ConditionalWeakTable<WcfClientOperationBaseEventArgs, IDisposable>();

            /// <summary>
            /// Associates the disposable with the PreEvent used to create it in this class for later retrieval
            /// </summary>
            public void SetDisposable(IDisposable disposable, WcfClientOperationBaseEventArgs preEventArgs)
            {
                _mapPreEventToDisposable.Add(preEventArgs, disposable);
            }

            /// <summary>
            /// Retrieves the <see cref="IDisposable"/> retred earlier using preEventArgs. Once taken the instance of <see cref="IDisposable"/> used to set it previously is discarded.
            /// </summary>
            public IDisposable GetAndRemoveDisposable(WcfClientOperationBaseEventArgs preEventArgs)
            {
                IDisposable disposable;
                if (_mapPreEventToDisposable.TryGetValue(preEventArgs, out disposable))
                {
                    _mapPreEventToDisposable.Remove(preEventArgs);
                    return disposable;
                }
                return null;
            }
        }
    }
}
