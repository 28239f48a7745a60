using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    /// <summary>
    /// Properties of the cloud model that issues are looked up for, identified by its <see cref="PermanentId"/>.
    /// </summary>
    public class IssueModelProps
    {
        internal IssueModelProps()
        { }

        public IssueModelProps(PermanentId permanentId)
        {
            PermanentId = permanentId;
        }

        public PermanentId PermanentId { get; set; }

        public bool IsLoaded { get; set; }

        public bool IsDeleted { get; set; }

        public ModelType ModelType { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// File path of the model, in the file-sync workspace or in the cloud service.
        /// </summary>
        public string FilePath { get; set; }

        public string FolderPath { get; set; }

        /// <summary>
        /// The id of the folder that holds the model.
        /// </summary>
        public string ParentId { get; set; }

        public string VersionId { get; set; }

        public string VersionNumber { get; set; }

        public string Region { get; set; }

        public DateTime LastModifiedTime { get; set; }

        public string LastModifiedTimeDisplayText { get; set; }
    }
}
