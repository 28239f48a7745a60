namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Indicates the result of a request.
/// </summary>
public enum ExternalEventRequest
{
    /// <summary>
    /// The request is accepted.
    /// </summary>
    Accepted = 0,
    
    /// <summary>
    /// The request has already been made and a response is pending.
    /// </summary>
    Pending = 1,
    
    /// <summary>
    /// External service does not provide the necessary interface.
    /// </summary>
    Denied = 2,
    
    /// <summary>
    /// The request has been made but has timed-out.
    /// </summary>
    TimedOut = 3
}
