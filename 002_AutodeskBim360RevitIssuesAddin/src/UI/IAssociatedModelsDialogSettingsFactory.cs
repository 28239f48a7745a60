/*
 * Builds the dialog settings for the associated models dialog.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IAssociatedModelsDialogSettingsFactory
{
    IDialogSettings Create();
}
