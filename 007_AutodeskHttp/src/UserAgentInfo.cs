namespace Autodesk.Http;

/// <summary>
/// A structure outlining details about the agent-of-consumption for purposes of aiding downstream service diagnostics.
/// </summary>
public class UserAgentInfo
{
    /// <summary>
    /// The app that is issuing the request
    /// </summary>
    public string App { get; set; }

    /// <summary>
    /// The user's application version.
    /// </summary>
    public string Version { get; set; }
}
