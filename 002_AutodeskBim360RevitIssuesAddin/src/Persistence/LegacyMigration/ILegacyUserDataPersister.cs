// ReSharper disable UnusedMember.Global -- don't remove any, methods include comments to complete the legacy to now implementation
// ReSharper disable FieldCanBeMadeReadOnly.Global -- properties will be used when Issues Pane Gets a Filter panel and supports multiple tasks lists

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;

public interface ILegacyUserDataPersister
{
    /// <summary>
    /// Checks whether the legacy file exists.
    /// </summary>
    bool LegacyFileExists { get; }

    /// <summary>
    /// Loads the persisted user data.
    /// </summary>
    /// <returns>The persisted user data. If the persisted file does not exist, it will still return an instance to use,
    /// but persisting it will not do anything. Should never throw for anything other than an unexpected error, at which time
    /// we log it as an IPR internal error, and mask the error by returning an empty set for the user to continue as if the
    /// persisted data file doesn't exist.</returns>
    LegacyPersistentUserData Load();

    /// <summary>
    /// If a legacy file exists, deletes that file.
    /// </summary>
    void DeleteLegacyFile();
}
