/*
 * An item node whose Urn is parsed from Id on each read. TipVersion holds an embedded Version, and
 * the reservation fields record the reserving user and time; ReservedTime is nullable, unlike the
 * node's own times.
 */
using System;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Item : ForgeNodeEntity, IForgeUrnEntity
    {
        public ForgeDmUrn Urn => ForgeDmUrn.FromString(Id);

        public bool Hidden { get; set; }

        public Version TipVersion { get; set; }

        public ForgeDmUrn ParentFolderUrn { get; set; }

        public bool Reserved { get; set; }

        public DateTimeOffset? ReservedTime { get; set; }

        public string ReservedUserId { get; set; }

        public string ReservedUserName { get; set; }

        public string PathInProject { get; set; }
    }
}
