/*
 * Contract for reading the add-in's folder and its file and informational version strings.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IAddinInformationProvider
    {
        string AddinFolder { get; }
        string FileVersion { get; }
        string InformationVersion { get; }
    }
}
