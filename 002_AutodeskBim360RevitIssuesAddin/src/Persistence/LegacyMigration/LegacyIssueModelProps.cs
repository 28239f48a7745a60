using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration
{
    /// <summary>
    /// Legacy model properties from before PermanentId was introduced.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LegacyIssueModelProps
    {
        public bool IsLoaded { get; set; }

        public LegacyModelType ModelType { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// File path to a local ACC file
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// ACC Account ID
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// The equivalent of an ACC project or a BIM360 Docs hub ID
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// The ID of an ACC documents folder or a BIM360 folder ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// OSS item ID (aka OSS tip version urn) of an ACC or a BIM360 file 
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// The OSS specific version ID of an ACC or a BIM360 file
        /// </summary>
        public string VersionId { get; set; }

        /// <summary>
        /// Human readable version number for an ACC or a BIM360 file
        /// </summary>
        public string VersionNumber { get; set; }

        public string FolderPath { get; set; }

        public DateTime LastModifiedTime { get; set; }

        public string LastModifiedTimeDisplayText { get; set; }
    }
}
