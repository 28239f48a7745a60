namespace Autodesk.DesktopConnector.API
{
    using System;

    /// <summary>
    /// This enumeration defines all of the possible API operation results for the <see cref="IDesktopConnector.Subscribe(String,SubscriptionType,Boolean)"/> function.
    /// </summary>
    public enum SubscribeResult
    {
        /// <summary> Failure due to an unknown error. </summary>
        UnknownError = 0,

        /// <summary> The subscription or expansion succeeded. </summary>
        Success = 1,

        /// <summary> The subscribe failed because the project doesn't exist or is archived. </summary>
        ProjectDoesNotExistOrArchived = 2,
    }
}
