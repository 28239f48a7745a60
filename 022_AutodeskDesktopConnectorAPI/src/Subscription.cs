using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    ///     A subscription is a sync setup between a local folder and a cloud folder.
    /// </summary>
    public sealed class Subscription
    {
        internal Subscription(Proxies.Subscription proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            DriveType = proxy.DriveType;
            Id = proxy.Id;
            Name = proxy.Name;
            Path = proxy.Path;
            ProjectId = proxy.ProjectId;
            State = FromProxy(proxy.State);
            HasSyncCompletedThisSession = proxy.HasSyncCompletedThisSession;
        }

        /// <summary>
        /// The drive type of the subscription
        /// </summary>
        public string DriveType { get; }

        /// <summary>
        /// The id of the subscription
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// The name of the subscription
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The path of the subscription
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// The project id of the subscription
        /// </summary>
        public string ProjectId { get; }

        /// <summary>
        /// The state of the subscription
        /// </summary>
        public SubscriptionState State { get; }

        /// <summary>
        /// Whether or not a sync has completed since the server started.
        /// </summary>
        public bool HasSyncCompletedThisSession { get; }
        
        private static SubscriptionState FromProxy(Proxies.SubscriptionState proxy)
        {
            switch (proxy)
            {
                case Proxies.SubscriptionState.NotSubscribed:
                    return SubscriptionState.NotSubscribed;
                case Proxies.SubscriptionState.Subscribed:
                    return SubscriptionState.Subscribed;
                case Proxies.SubscriptionState.QueuedSubscription:
                    return SubscriptionState.QueuedSubscription;
                case Proxies.SubscriptionState.InProgress:
                    return SubscriptionState.InProgress;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(proxy));
            }
        }
    }
}
