namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// This enumeration defines all of the possible API operation results for the DesktopConnector API.
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// The requested operation has succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The requested operation can not be performed because the user hasn't logged in.
        /// </summary>
        NotLoggedIn = 2,

        /// <summary>
        /// The requested operation can not be performed because the drive is unmounted.
        /// </summary>
        UnmountedDrive = 3,

        /// <summary>
        /// The requested operation can not be performed because the drive is offline.
        /// </summary>
        DriveOffline = 4,

        /// <summary>
        /// The drive can not be found.
        /// </summary>
        DriveNotFound = 5,

        /// <summary>
        /// The item can not be found.
        /// </summary>
        ItemNotFound = 6,

        /// <summary>
        /// An unexpected error occurred.
        /// </summary>
        Unknown = 7,

        /// <summary>
        /// The requested operation is not supported by the service.
        /// </summary>
        NotSupported = 8
    }
}
