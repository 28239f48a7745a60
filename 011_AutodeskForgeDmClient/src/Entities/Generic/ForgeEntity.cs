/*
 * Base of the entity hierarchy: an id, a schema type, version and URI, and a web view link. The
 * debugger shows the id followed by the schema type and version.
 */
using System;
using System.Diagnostics;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    [DebuggerDisplay("{Id, nq}: {SchemaType, nq}-{SchemaVersion, nq}")]
    public class ForgeEntity
    {
        public string Id { get; set; }
        public string SchemaType { get; set; }
        public string SchemaVersion { get; set; }
        public Uri SchemaUri { get; set; }

        public Uri WebView { get; set; }
    }
}
