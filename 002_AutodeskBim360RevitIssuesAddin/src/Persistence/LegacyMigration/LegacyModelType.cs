/*
 * Same three members in the same order as ModelType, so their values match.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;

public enum LegacyModelType
{
    Unknown,
    DesktopConnector,
    RCW
}
