/*
 * Base for requests aimed at one version within a project.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class VersionBasedRequest : ProjectBasedRequest
    {
        public ForgeDmUrn VersionUrn { get; set; }
    }
}
