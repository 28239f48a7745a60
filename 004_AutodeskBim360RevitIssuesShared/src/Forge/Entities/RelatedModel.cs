using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
    /// <summary>
    ///     Defines a Forge model related to an AEC model.
    /// </summary>
    [Serializable]
    public class RelatedModel
    {
        /// <summary>
        ///     Gets or sets the account id.
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        ///     Gets or sets the project id.
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        ///     Gets or sets the full file path.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        ///     Gets or sets the folder path.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        ///     Gets or sets the version id.
        /// </summary>
        public string VersionId { get; set; }

        /// <summary>
        ///     Gets or sets the type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Gets or sets the item id.
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        ///     Gets or sets the last modified time stamp.
        /// </summary>
        public DateTime LastModifiedTime { get; set; }

        /// <summary>
        ///     Gets or sets the file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        ///     Gets or sets the version number.
        /// </summary>
        public string VersionNumber { get; set; }

        /// <summary>
        ///     Gets or sets the last modified time display string.
        /// </summary>
        public string LastModifiedTimeDisplayText { get; set; }

        /// <summary>
        ///     Gets or sets the parent id.
        /// </summary>
        public string ParentId { get; set; }
    }
}
