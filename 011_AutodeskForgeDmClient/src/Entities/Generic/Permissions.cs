/*
 * Permission results keyed by id string. Each PermissionsDetails holds an overall flag and a
 * per-action map of flags. Both constructors store the given dictionary reference as is, so later
 * changes to the caller's map show through.
 */
using System.Collections.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Permissions
    {
        public Permissions(IReadOnlyDictionary<string, PermissionsDetails> permissions)
        {
            IdMap = permissions;
        }

        public IReadOnlyDictionary<string, PermissionsDetails> IdMap { get; }

    }

    public class PermissionsDetails
    {
        public PermissionsDetails(bool finalPermission, IReadOnlyDictionary<PermissionAction, bool> details)
        {
            Permission = finalPermission;
            ActionMap = details;
        }

        public bool Permission { get; }

        public IReadOnlyDictionary<PermissionAction, bool> ActionMap { get; }
    }
}
