/*
 * Converts the legacy settings file into the current PersistentUserData layout. Migrate loads the
 * legacy data through the persister, which throws if the file is absent, so the file must exist
 * before Migrate is called. Deleting the file is a separate call. Global flags are copied
 * directly. Per-project issue filters and selected models go into IssuesFile entries, and overview
 * settings go into OverviewFile.
 */
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration
{
    public class LegacyUserDataMigrator : ILegacyUserDataMigrator
    {
        private readonly ILegacyUserDataPersister _legacyUserDataPersister;

        public LegacyUserDataMigrator(ILegacyUserDataPersister legacyUserDataPersister)
        {
            _legacyUserDataPersister = legacyUserDataPersister;
        }

        public bool LegacyFileExists => _legacyUserDataPersister.LegacyFileExists;

        public void DeleteLegacyFile()
        {
            _legacyUserDataPersister.DeleteLegacyFile();
        }

        public UserDataPersister.PersistentUserData Migrate(string addinVersion)
        {
            var legacyData = _legacyUserDataPersister.Load();

            var userData = new UserDataPersister.PersistentUserData(addinVersion);
            userData.IssuesGlobal.PushPinsHidden = legacyData.PushPinsHidden;
            userData.IssuesGlobal.ShowMcTrial = legacyData.ShowMcTrial;
            userData.IssuesGlobal.ViewSettings.AlwaysUseIssuesAddinView = legacyData.ViewSettings.AlwaysUseIssuesAddinView;
            // Project ids come from both the filters and the selected models, so a project with
            // only one of them still gets an entry. Union already drops duplicates.
            var projectIds = legacyData.IssueFilters.Keys.Union(legacyData.SelectedModels.Keys).Distinct().ToList();
            // Entries are created up front so that the later key lookups for filters and models
            // find their key.
            foreach (var projectId in projectIds)
            {
                userData.IssuesFile.Add(projectId, new UserDataPersister.IssuesFileData(addinVersion));
            }

            foreach (var pair in legacyData.IssueFilters)
            {
                userData.IssuesFile[pair.Key].IssueFilters = pair.Value;
            }

            foreach (var pair in legacyData.SelectedModels)
            {
                // A null model list is skipped, which leaves AssociatedModels untouched.
                if (pair.Value != null)
                {
                    // Each legacy model becomes a PermanentId, with ItemId taking the model urn
                    // position.
                    userData.IssuesFile[pair.Key].AssociatedModels =
                        pair.Value.Select(legacy => new Bim360.Revit.Issues.Addin.ModelProvision.PermanentId(
                            legacy.AccountId,
                            legacy.ItemId,
                            legacy.ProjectId)).ToList();
                }
            }

            // Overview keys are not part of projectIds, so these entries are set by key and not
            // through the IssuesFile setup above.
            foreach (var pair in legacyData.Overview)
            {
                var legacyOverviewSettings = pair.Value;
                // Tolerance values are copied field by field into the new type, and a null legacy
                // ToleranceSettings throws NullReferenceException here.
                var projectData = new UserDataPersister.OverviewProjectData(addinVersion)
                {
                    SelectedStatuses = legacyOverviewSettings.SelectedStatuses,
                    ToleranceSettings = new Bim360.Revit.Issues.Addin.Persistence.ToleranceSettings()
                    {
                        ImperialUnits = legacyOverviewSettings.ToleranceSettings.ImperialUnits,
                        Lower = legacyOverviewSettings.ToleranceSettings.Lower,
                        Upper = legacyOverviewSettings.ToleranceSettings.Upper,
                    },
                };
                userData.OverviewFile[pair.Key] = projectData;
            }

            return userData;
        }
    }
}
