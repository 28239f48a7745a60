namespace Autodesk.DesktopConnector.API
{

    /// <summary>
    /// This enumeration defines all of the possible API operation results for the <see cref="IDesktopConnector.Unsubscribe(System.String,UnsubscribeType)"/> function.
    /// </summary>
    public enum UnsubscribeResult
    {
        /// <summary> Failure due to an unknown error. </summary>
        UnknownError = 0,

        /// <summary> The unsubscribe succeeded. </summary>
        Success = 1,
    }
}
