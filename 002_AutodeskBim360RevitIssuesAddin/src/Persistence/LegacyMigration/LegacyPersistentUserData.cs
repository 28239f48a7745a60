/*
 * Shapes of the legacy per-user settings, as read from JSON by LegacyUserDataPersister and
 * consumed by LegacyUserDataMigrator. LegacyPersistentUserData keeps issue filters, selected
 * models and overview settings in dictionaries keyed by project id, alongside global flags.
 * LegacyRelatedModelProps adds a selection flag to copied model properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration
{
    public class LegacyPersistentUserData
    {
        public LegacyPersistentUserData()
        {
            // Defaults are set before any loaded values apply, and ShowMcTrial starts as true.
            this.ShowMcTrial = true;
            // Ordinal comparers make the project id keys case-sensitive, so ids that differ only
            // in case stay separate entries.
            this.IssueFilters = new Dictionary<string, string>(StringComparer.Ordinal);
            this.SelectedModels = new Dictionary<string, IEnumerable<LegacyRelatedModelProps>>(StringComparer.Ordinal);
            this.Overview = new Dictionary<string, LegacyOverviewSettings>(StringComparer.Ordinal);
            this.ViewSettings = new LegacyViewSettings();
        }

        /// <summary>
        /// Nullable, so a missing value stays distinct from false through migration.
        /// </summary>
        public bool? PushPinsHidden { get; set; }

        public IDictionary<string, string> IssueFilters { get; }

        public IDictionary<string, IEnumerable<LegacyRelatedModelProps>> SelectedModels { get; }

        public bool? ShowMcTrial { get; set; }

        public Dictionary<string, LegacyOverviewSettings> Overview { get; }

        public LegacyViewSettings ViewSettings { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LegacyRelatedModelProps : LegacyIssueModelProps
    {
        public LegacyRelatedModelProps()
        {
        }

        /// <summary>
        /// Copies every listed field of props and adds the selection flag. A null props throws
        /// ArgumentNullException.
        /// </summary>
        public LegacyRelatedModelProps(LegacyIssueModelProps props, bool isSelected = false)
        {
            props = props ?? throw new ArgumentNullException(nameof(props));

            AccountId = props.AccountId;
            ItemId = props.ItemId;
            ProjectId = props.ProjectId;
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

            IsSelected = isSelected;
        }

        public bool IsSelected { get; set; }
    }

    public class LegacyToleranceSettings
    {
        public bool ImperialUnits { get; set; }

        public decimal Lower { get; set; }

        public decimal Upper { get; set; }
    }

    public class LegacyViewSettings
    {
        public bool AlwaysUseIssuesAddinView { get; set; }
    }
}
