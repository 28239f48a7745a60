/*
 * Three model sources with implicit values 0 to 2; LocalFile is the default.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;

public enum ModelSource
{
    LocalFile,
    ModelCoordination,
    DesktopConnector
}
