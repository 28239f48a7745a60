/*
 * Holds one flag for always using the issues add-in view.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence;

public class ViewSettings
{
    public bool AlwaysUseIssuesAddinView { get; set; }
}
