namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Represents the state of an attempt to lock/unlock a file in a cloud drive.
    /// </summary>
    public enum LockResult
    {
        /// <summary>The attempt to lock/unlock an item succeeded. </summary>
        Success,

        /// <summary>The attempt to lock/unlock an item failed because it is locked by another user. </summary>
        FileLockedByAnotherUser,

        /// <summary>The attempt to lock/unlock an item failed because the provider or item type does not support this. </summary>
        LockNotSupported,

        /// <summary>The attempt to lock/unlock an item failed because the provider or item requires this. </summary>
        LockRequired,

        /// <summary>The attempt to lock/unlock an item failed. </summary>
        Failure,

        /// <summary>Unable to lock/unlock while other lock/unlock actions are pending on the item with the provider.</summary>
        BlockedByPendingAction
    }
}
