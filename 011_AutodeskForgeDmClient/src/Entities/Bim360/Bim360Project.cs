/*
 * Adds a BIM project type and the container ids for issues and submittals to the generic Project.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Bim360
{
    public class Bim360Project : Project
    {
        public BimProjectType BimProjectType { get; set; }
        public string IssuesContainerId { get; set; }
        public string SubmittalsContainerId { get; set; }
    }
}
