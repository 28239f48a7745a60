/*
 * Extends IssueModelProps with a selection flag and can copy another props instance field by
 * field.
 */
using System;
using ModelType =
    Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.ModelType;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class RelatedModelProps : IssueModelProps
    {
        /// <summary>
        /// This constructor is internal, so only code in the same assembly can create an instance
        /// without a PermanentId.
        /// </summary>
        internal RelatedModelProps()
        { }

        public RelatedModelProps(PermanentId permanentId) : base(permanentId)
        {
        }

        /// <summary>
        /// The ?. lets the chained constructor run with a null id, and the check below then throws
        /// ArgumentNullException for a null props.
        /// </summary>
        public RelatedModelProps(IssueModelProps props, bool isSelected = false) : this(props?.PermanentId)
        {
            if (props == null)
            {
                throw new ArgumentNullException(nameof(props));
            }

            FileName = props.FileName;
            FilePath = props.FilePath;
            FolderPath = props.FolderPath;
            ParentId = props.ParentId;
            LastModifiedTime = props.LastModifiedTime;
            LastModifiedTimeDisplayText = props.LastModifiedTimeDisplayText;
            IsLoaded = props.IsLoaded;
            ModelType = props.ModelType;
            VersionId = props.VersionId;
            VersionNumber = props.VersionNumber;
            // IsSelected comes from the argument, not from props, and defaults to false.
            IsSelected = isSelected;
            Region = props.Region;
        }

        public bool IsSelected { get; set; }
    }
}
