namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// This enumeration represents the state and type of a Subscription.
    /// </summary>
    public enum SubscriptionState
    {
        /// <summary> 
        /// Not a subscribed item
        /// </summary>
        NotSubscribed = 0,

        /// <summary>
        /// Subscription of the beyond-the-root variety.  Only exists if you accessed the file directly.
        /// </summary>
        Subscribed,

        /// <summary>
        /// Subscription of the beyond-the-root variety.  Only exists if ancestor folder is subscribed.
        /// </summary>
        QueuedSubscription,

        /// <summary>
        /// subscription or expansion is in progress
        /// </summary>
        InProgress,
    }

}
