/*
 * Adds node metadata to ForgeEntity: a display name, the ids and names of the creating and
 * last-modifying users, and the two times. Both times are non-nullable DateTimeOffset values, so
 * an unset time reads as DateTimeOffset.MinValue, not null.
 */
using System;
using System.Diagnostics;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    [DebuggerDisplay("{Id, nq}: {SchemaType, nq}-{SchemaVersion, nq} Display = {DisplayName!=null?DisplayName:\"No display name specified\", nq}")]
    public class ForgeNodeEntity : ForgeEntity
    {
        public string DisplayName { get; set; }
        public string CreateUserId { get; set; }
        public string LastModifiedUserId { get; set; }
        public string CreateUserName { get; set; }
        public string LastModifiedUserName { get; set; }
        public DateTimeOffset CreateTime { get; set; }
        public DateTimeOffset LastModifiedTime { get; set; }
    }
}
