/*
 * Builds the dialog settings for the tolerance settings dialog.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IToleranceSettingsDialogSettingsFactory
{
    IDialogSettings Create();
}
