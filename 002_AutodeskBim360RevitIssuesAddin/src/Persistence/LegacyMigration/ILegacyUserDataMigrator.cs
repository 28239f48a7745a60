using Microsoft.Extensions.Logging;
// ReSharper disable InconsistentNaming -- matching legacy code for Guard
// ReSharper disable RedundantDefaultMemberInitializer -- ditto
// ReSharper disable RedundantCatchClause -- ditto

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;

public interface ILegacyUserDataMigrator
{
    /// <summary>
    /// Checks whether the legacy file exists.
    /// </summary>
    bool LegacyFileExists { get; }

    /// <summary>
    /// Migrates any user data persisted before effective feb 2011 (via IPersistUserData was an array of ushorts into a converted IPersistUserData 
    /// to support the new UserDataPersister and new properties null values. Note this method also delete any files created before this change
    /// </summary>
    /// <returns></returns>
    UserDataPersister.PersistentUserData Migrate(string addinVersion);

    /// <summary>
    /// If a legacy file exists, deletes that file.
    /// </summary>
    void DeleteLegacyFile();
}
