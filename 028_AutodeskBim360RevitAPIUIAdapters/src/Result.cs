namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Indicates possible execution results.
/// </summary>
public enum Result
{
    /// <summary>
    /// The request was aborted due to a failure (see error messages).
    /// </summary>
    Failed = 0,
    
    /// <summary>
    /// The request succeeded.
    /// </summary>
    Succeeded = 1,

    /// <summary>
    /// The request was canceled.
    /// </summary>
    Cancelled = 2
}
