/*
 * Supplies the add-in's file version and informational version as strings.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Helpers
{
  public interface IAddinVersionProvider
  {
    string FileVersion { get; }

    string InformationVersion { get; }
  }
}
