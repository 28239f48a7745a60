/*
 * Asks for the refs of several versions, given their id strings.
 */
using System.Collections.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class ListRefsRequest : ProjectBasedRequest
    {
        public IReadOnlyCollection<string> VersionIds { get; set; }
    }
}
