/*
 * Lists the permission actions to check, the entity type they apply to and the resource ids to
 * test, on top of the inherited project-based fields.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CheckPermissionsRequest : ProjectBasedRequest
    {
        public IReadOnlyCollection<PermissionAction> Permissions { get; set; }
        public PermissionEntityType Type { get; set; }
        public IReadOnlyCollection<string> ResourceIds { get; set; }
    }
}
