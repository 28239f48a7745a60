/*
 * Three model types with implicit values 0 to 2; Unknown is the default.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

public enum ModelType
{
    Unknown,
    DesktopConnector,
    RCW
}
