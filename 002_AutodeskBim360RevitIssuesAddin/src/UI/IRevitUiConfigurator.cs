/*
 * Single Configure call that sets up the add-in's Revit UI.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IRevitUiConfigurator
{
    void Configure();
}
