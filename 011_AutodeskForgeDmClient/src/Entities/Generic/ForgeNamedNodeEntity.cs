/*
 * Adds a Name to node entities. Its debugger display shows placeholder text when Name or
 * DisplayName is null instead of an empty value.
 */
using System.Diagnostics;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    [DebuggerDisplay("{Id, nq}: {SchemaType, nq}-{SchemaVersion, nq} Name = {Name!=null?Name:\"No name specified\", nq} Display = {DisplayName!=null?DisplayName:\"No display name specified\", nq}")]
    public class ForgeNamedNodeEntity: ForgeNodeEntity
    {
        public string Name { get; set; }
    }
}
