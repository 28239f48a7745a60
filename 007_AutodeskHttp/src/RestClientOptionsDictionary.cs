/*
 * Maps a key to the RestClientOptions for one downstream system.
 */
using System.Collections.Generic;

namespace Autodesk.Http;

/// <summary>
/// A lookup configuration for host services to cross-reference and provide a configuration, dependent on a particular system
/// </summary>
public class RestClientOptionsDictionary
{
    /// <summary>
    /// Given a series of <see cref="RestClientOptions"/>, a dictionary that can be retrieved at run-time based on the provided target
    /// </summary>
    public Dictionary<string, RestClientOptions> Clients
    {
        // Clients has no initializer, so it stays null until assigned.
        get;
        set;
    }
}
