namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Represents the locking state of a file in a cloud drive.
    /// </summary>
    public enum LockState
    {
        /// <summary>The provider does not support locking </summary>
        LockingNotSupported,

        /// <summary>The provider is unable to determine the state </summary>
        Unknown,

        /// <summary>The file is not locked </summary>
        NotLocked,

        /// <summary>The file is locked by the current user.</summary>
        LockedByMe,

        /// <summary>The file is locked by another user.</summary>
        LockedByOther
    }
}
