/*
 * Base for requests aimed at one folder within a project.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class FolderBasedRequest : ProjectBasedRequest
    {
        public ForgeDmUrn FolderUrn { get; set; }
    }
}
