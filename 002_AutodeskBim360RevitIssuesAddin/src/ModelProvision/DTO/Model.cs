/*
 * Model-related data shapes: names for known model property keys, a model/error result pair, a
 * flat model DTO that can be filled from IssueModelProps, and a name/value property pair.
 */
using System;
using ModelType = Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.ModelType;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO
{
    /// <summary>
    /// Property key names used as strings, where each value equals its field name.
    /// </summary>
    public static class KnownModelProperties
    {
        public static readonly string DisplayName = "DisplayName";
        public static readonly string ForgeHubId = "ForgeHubId";
        public static readonly string ForgeProjectId = "ForgeProjectId";
        public static readonly string ForgeItemId = "ForgeItemId";
        public static readonly string ForgeVersionNumber = "ForgeVersionNumber";
        public static readonly string ForgeVersionId = "ForgeVersionId";

        public static readonly string ModelSource = "ModelSource";
    }

    /// <summary>
    /// Both properties are independent settable slots, and nothing here requires exactly one of
    /// them to be set.
    /// </summary>
    public class LoadModelResult
    {
        public Model Model { get; set; }
        public ModelError Error { get; set; }
    }

    public class ModelDto
    {
        /// <summary>
        /// This constructor leaves every property at its default value.
        /// </summary>
        public ModelDto() { }

        public ModelDto(IssueModelProps issueModelProps)
        {
            // A null argument throws ArgumentNullException before any property is read.
            if (issueModelProps == null)
            {
                throw new ArgumentNullException(nameof(issueModelProps));
            }

            // The three identifiers come from PermanentId. ItemId takes the model URN, not a field
            // named ItemId.
            AccountId = issueModelProps.PermanentId.AccountId;
            ItemId = issueModelProps.PermanentId.ModelUrn;
            ProjectId = issueModelProps.PermanentId.ProjectId;
            FileName = issueModelProps.FileName;
            FilePath = issueModelProps.FilePath;
            FolderPath = issueModelProps.FolderPath;
            LastModifiedTime = issueModelProps.LastModifiedTime;
            LastModifiedTimeDisplayText = issueModelProps.LastModifiedTimeDisplayText;
            IsLoaded = issueModelProps.IsLoaded;
            ModelType = issueModelProps.ModelType;
            ParentId = issueModelProps.ParentId;
            VersionId = issueModelProps.VersionId;
            Region = issueModelProps.Region; 
        }

        public string AccountId { get; set; }
        public string ItemId { get; set; }
        public string ProjectId { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FolderPath { get; set; }
        public DateTime LastModifiedTime { get; set; }
        public string LastModifiedTimeDisplayText { get; set; }
        public bool IsLoaded { get; set; }
        public ModelType ModelType { get; set; }
        public string ParentId { get; set; }
        public string VersionId { get; set; }
        public string Region { get; set; }
    }

    /// <summary>
    /// Holds a single named string value.
    /// </summary>
    public class ModelProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
