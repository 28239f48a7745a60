/*
 * Enumerations for data-management entities, references and permission checks. Members carrying
 * JsonEnumString are paired with the string shown.
 */
using Autodesk.Extensions.Json;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public enum HubType
    {
        /// <summary>
        /// Unknown is listed first so that it is the value 0, which default and unset fields take.
        /// The same holds for the enums below that start with Unknown.
        /// </summary>
        Unknown,
        [JsonEnumString("hubs:autodesk.core:Hub")] Hub
    }

    public enum ProjectType
    {
        Unknown,
        [JsonEnumString("projects:autodesk.core:Project")] Project
    }

    public enum BimProjectType
    {
        Unknown
    }

    public enum FolderContentsType
    {
        Unknown,
        Folder,
        Item
    }

    public enum ReferenceEntityType
    {
        Unknown,
        Folder,
        Item,
        Version
    }

    public enum ReferenceType
    {
        /// <summary>
        /// With no Unknown member, the first member is the default value 0: Xrefs here, and From,
        /// Folder and View below.
        /// </summary>
        [JsonEnumString("xrefs")] Xrefs
    }

    public enum ReferenceDirection
    {
        [JsonEnumString("from")] From,
        [JsonEnumString("to")] To
    }

    /// <summary>
    /// The resource type whose permissions are checked.
    /// </summary>
    public enum PermissionEntityType
    {
        [JsonEnumString("folders")] Folder,
        [JsonEnumString("items")] Item,
        [JsonEnumString("versions")] Version
    }

    /// <summary>
    /// An action whose permission is checked.
    /// </summary>
    public enum PermissionAction
    {
        [JsonEnumString("view")] View,
        [JsonEnumString("download")] Download,
        [JsonEnumString("upload")] Upload,
        [JsonEnumString("edit")] Edit,
        [JsonEnumString("control")] Control
    }
}
