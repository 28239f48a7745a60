/*
 * Base for requests aimed at one item within a project.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public abstract class ItemBasedRequest : ProjectBasedRequest
    {
        public ForgeDmUrn ItemUrn { get; set; }
    }
}
