/*
 * Legacy overview settings that pair selected status strings with tolerance settings.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;

public class LegacyOverviewSettings
{
    public LegacyOverviewSettings()
    {
        // Starts empty rather than null.
        SelectedStatuses = new string[] { };
        ToleranceSettings = new LegacyToleranceSettings();
    }

    public string[] SelectedStatuses { get; set; }

    public LegacyToleranceSettings ToleranceSettings { get; set; }
}
